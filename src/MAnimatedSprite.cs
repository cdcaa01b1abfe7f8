/*
 * Flips the SpriteRenderer through frames, either over a 1-based start-to-end range or along a
 * list of 1-based frame numbers, choosing the frame in each Update from elapsed time times fps.
 * Start plays framesSequence if it has entries, otherwise the firstFrame..lastFrame range if both
 * are set, otherwise it just shows the current frame. In once mode the completion callback runs a
 * single time, when playback would pass the last frame.
 */
using UnityEngine;

public class MAnimatedSprite : MSprite {
	
	public Sprite[] frames;
	public int[] framesSequence;
	public float fps = 12;
	public int firstFrame = -1;
	public int lastFrame = -1;
	public bool once = false;
	public delegate void Func(MAnimatedSprite target);
	private Func _complete;


	private SpriteRenderer sr;
	public bool playing = false;
	public bool paused = false;
	private int _current;
	private int _startFrame;
	private int _endFrame;
	private int _framesTotal;
	private Sprite _currentFrame;

	// Use this for initialization
	void Start () {
		sr = GetComponent<Renderer>() as SpriteRenderer;
		_current = 0;
		if(framesSequence.Length > 0) {
			play(framesSequence,once);
		} 
		else
		if(firstFrame!=-1 && lastFrame != -1) {
			play(firstFrame,lastFrame,once);
		}
		else
			showCurrentFrame();
	}

	float time = 0;
	int[] sequence = null;
	// Update is called once per frame
	void Update () {
		if(paused || !playing)
			return;
		time += Time.deltaTime;
		if(sequence!=null) {
			// The frame is floor(time * fps) wrapped to the sequence length: at fps 12 and 0.5 s,
			// n = 6, which in a 4-entry sequence is entry 2. Playback ends when a once-run would
			// leave the last entry, or when an entry names a frame outside 1..frames.Length.
			int n = (int)(time * fps);
			n = n % (sequence.Length);
			if(_current != sequence[n] - 1) {
				if((_current == sequence[sequence.Length - 1] - 1 && once) ||
					   	(sequence[n] < 1 || sequence[n] > frames.Length)) {
					sequence = null;
					completeOnce();
					return;
				}
				_current = sequence[n] - 1;
			} 
		} else {
			int n = (int)(time * fps);
			// Range mode wraps over the inclusive span: frames 0..4 at 12 fps and 0.5 s give 6 % 5
			// = 1.
			n = n % (_endFrame - _startFrame + 1);
			if(_current != _startFrame + n) {
				if(_current == _endFrame && once) {
					completeOnce();
					return;
				}
				_current = _startFrame + n;
			}
		}
		showCurrentFrame();
	}

	public int currentFrame {
		get {
			return _current + 1;
		}
	}
	
	public int framesTotal {
		get {	
			return frames.Length;
		}
	}

	public void play(int startFrame = 1, int endFrame=-1, bool once=false, Func complete = null) {
		stop(false);
		time = 0;
		_startFrame = startFrame - 1;
		// An endFrame of zero or less means the last frame.
		_endFrame = endFrame > 0?endFrame-1:frames.Length - 1;
		this.once = once;
		if(once){
			// The callback is kept only for once-runs.
			_complete = complete;
		}
		_current = _startFrame;
		showCurrentFrame();
		playing = true;
	}	

	public void play(int [] frames, bool once=false, Func complete = null) {
		stop(false);
		sequence = frames;
		if(sequence == null || sequence.Length == 0 || 
		   	sequence[0] < 1 || sequence[0] > this.frames.Length) {
			return;
		}
		_current = sequence[0] - 1;
		// Hands off to the range overload to reset time and start playing, while the stored
		// sequence makes Update use sequence mode.
		play(_current + 1, -1, once, complete);
	}

	public void stop(bool complete = false) {
		playing = false;
		if(complete) {
			completeOnce();
			return;
		}
	}

	public void reset() {
		gotoAndStop(1);
	}
	
	public void gotoAndStop(int frame) {
		// Clamps to 1..frames.Length: frame 0 shows the first frame and an oversize number shows
		// the last.
		_current = Mathf.Max(Mathf.Min(frames.Length - 1, frame-1),0);
		showCurrentFrame();
	}

	private void completeOnce() {
		playing = false;		
		if(_complete!=null){
			Func f = _complete;
			// Cleared before the call, so the callback can start a new play with its own callback.
			_complete = null;
			f(this);
		}	
	}

	private void showCurrentFrame() {
		if(frames == null || frames.Length == 0)
			return;

		// Skips the renderer write when this frame is already shown.
		if(_currentFrame==frames[_current])			
			return;

		_currentFrame = frames[_current];
		if(_currentFrame != null) {
			sr.sprite = _currentFrame;
		}
		
	}

	public void dispose() {
		frames = null;
		sequence = null;
		Destroy(gameObject);
	}
	
	public void pause() {
		paused = true;
	}
	
	public void resume() {
		paused = false;
	}
}
