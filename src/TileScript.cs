/*
 * Grid tile for the crystal game. Its type picks a sprite from types, selection halves alpha and
 * plays a sound, and Update walks the tile toward a target at 0.2 units per frame. While moving it
 * draws above its rest order with the trail just beneath it; after stopping it returns to the rest
 * order, waiting for the trail's lifetime if there is a trail. On arrival, onPlaying hands control
 * back to the game.
 */
using UnityEngine;

public class TileScript : MSprite {

    public GameCristal game;
	public Sprite[] types;

	public int row;
	public int col;
	/// <summary>
	/// Step per frame, not scaled by time, so movement speed follows the frame rate.
	/// </summary>
	private float speed = 0.2f;
	private bool back = false;
	private Vector3 original;
	private TrailRenderer trail;
	private float stayTimer = 0;
	private float timer = 0;
	private int originalSortingOrder;

    public AudioSource selectedSound;
    
	public float z{
		get{
			return transform.position.z;
		}
	}
	
	private int _type;
	public int type{
		get{
			return _type;
		}
		set{
			_type = value;
			(GetComponent<Renderer>() as SpriteRenderer).sprite = types[type];
		}
	}
	
	private Vector3 moveTo;
	public bool moving;
	
	public bool removed;

    public bool onPlaying = false;

    public void SetSelected(bool isSelected){
        
			if(isSelected){
				alpha = .5f;
				if(!selectedSound.isPlaying){
					selectedSound.Play();
				}
			} else 
            	alpha = 1;
	    
		
    }
    
	// Use this for initialization
	void Start () {
		if(GetComponent<TrailRenderer>()){
			trail = GetComponent<TrailRenderer>();
			stayTimer = trail.time;
			timer = 0;
		}
		// The rest order adds twice the row plus the column: base 5 at row 2, column 3 gives 12.
		GetComponent<Renderer>().sortingOrder += row+row+col;
		originalSortingOrder = GetComponent<Renderer>().sortingOrder;
	}
	
	void OnMouseUp(){
	}
	
	public void GoToPosition(Vector3 pos){
		moveTo = pos;
		moving = true;
	}
	
	public void GoToBack(Vector3 pos){
		back = true;
		// Remembers the start so that the tile returns there after reaching pos.
		original = transform.position;
		moveTo = pos;
		moving = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (moving){
			transform.position = Vector3.MoveTowards(transform.position, moveTo, speed);
			GetComponent<Renderer>().sortingOrder = originalSortingOrder + row + col;
			timer = 0;
			if(trail != null){
				trail.enabled = true;
				trail.sortingLayerID = GetComponent<Renderer>().sortingLayerID;
				trail.sortingOrder = GetComponent<Renderer>().sortingOrder - 1;
			}
		} else if(trail != null){
			timer += Time.deltaTime;
			// Waits for the trail's time before lowering the order, so the fading trail stays
			// under the tile.
			if(timer > stayTimer && GetComponent<Renderer>().sortingOrder != originalSortingOrder){
				GetComponent<Renderer>().sortingOrder = originalSortingOrder;
			}
		} else {
			GetComponent<Renderer>().sortingOrder = originalSortingOrder;
			originalSortingOrder = GetComponent<Renderer>().sortingOrder;
		}
		
		
			
		// Exact comparison works because MoveTowards lands exactly on the target on its last step.
		if (transform.position == moveTo && moving){
			if(back){
				GoToPosition(original);
				back = false;	
			} else {
				moving = false;
		        if(onPlaying){
		        	game.playing = true;
		        	onPlaying = false;
		        }
			}	
		}
	}
}
