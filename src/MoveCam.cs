/*
 * Moves and zooms the main camera each frame. Mouse drag pans it, while the scroll wheel, a
 * two-finger pinch or holding the colliders named CamAdd or CamRem step its orthographic size.
 * While move is false, it eases toward the world origin. Drag, pinch and the button zoom only run
 * while MApplication.instance.pause is false. Every position goes through CheckCam, which keeps
 * the view rectangle inside the PointLD to PointRU box.
 */
using UnityEngine;

public class MoveCam : MonoBehaviour {

	public bool move=false;
	public Vector3 ClickPos;
	public Vector3 MousePos;
	private float newdist;
	private float olddist;
	public int CamFlag=0;
	public float ortografic;
	public bool flagbtn=false;
	public Vector3 PointLD;
	public Vector3 PointRU;
	

	public Vector3 delta;
	public float dampTime = 0.15f;

	private Vector3 velocity = Vector3.zero; // скорость

	public string ClickObj = string.Empty;

	/// <summary>
	/// Clamps a camera centre so that half of worldViewArea's width and height stays inside the
	/// bounds. For example, with PointLD.x = -10 and a width of 8, a centre at -7 would show -11,
	/// so it becomes -6. Each axis uses else-if, so only the lower clamp applies when the view is
	/// wider than the bounds.
	/// </summary>
	Vector3 CheckCam(Vector3 cameraPos) {
		if (cameraPos.x - MApplication.instance.worldViewArea.width/2 < PointLD.x) {
			cameraPos.x = PointLD.x+MApplication.instance.worldViewArea.width/2;
		} else if (cameraPos.x + MApplication.instance.worldViewArea.width/2 > PointRU.x) {
			cameraPos.x = PointRU.x-MApplication.instance.worldViewArea.width/2;

		}
		if (cameraPos.y - MApplication.instance.worldViewArea.height/2 < PointLD.y) {
			cameraPos.y = PointLD.y+MApplication.instance.worldViewArea.height/2;
		} else if (cameraPos.y + MApplication.instance.worldViewArea.height/2 > PointRU.y) {
			cameraPos.y = PointRU.y-MApplication.instance.worldViewArea.height/2;
		}
		return cameraPos;
	}
	void Start () {
		ortografic = Camera.main.orthographicSize;
	}


	private void OneTouchBegin (Vector3 posit)
	{	
		flagbtn = false;

		Ray ray = Camera.main.ScreenPointToRay(posit);
		RaycastHit2D[] hit = Physics2D.RaycastAll(ray.origin, ray.direction);
		foreach (RaycastHit2D h in hit) {
			// A hit on any collider tagged Btn blocks panning for this whole press.
			if(h.collider.gameObject.tag=="Btn"){
				flagbtn = true;
			}			
		}
		if (!flagbtn) {			
			move = true;
			ClickPos = posit;
		}
		
	}
	private void OneTouchMove (Vector3 posit)
	{	
		if (!flagbtn) {				
			// World-space offset between the current and previous pointer positions. The camera
			// moves by its negative so the grabbed point stays under the cursor.
			MousePos = Camera.main.ScreenToWorldPoint(posit)-Camera.main.ScreenToWorldPoint(ClickPos);
			Camera.main.transform.position = CheckCam(Camera.main.transform.position - MousePos);
			// Storing the latest position makes each frame's offset incremental rather than
			// measured from the first press.
			ClickPos = posit;
		}
		
	}
	private void TooToch(){
		float mouseScroll = Input.GetAxis("Mouse ScrollWheel");                
		if (Input.touchCount >= 2 || mouseScroll != 0) {
			if(mouseScroll==0){
				Vector3 t0 = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
				Vector3 t1 = Camera.main.ScreenToWorldPoint(Input.touches[1].position);
				newdist = Vector3.Distance(t0,t1);
			}
			
			// olddist is only set on the first frame of a gesture. Pinch distance is therefore
			// compared with the starting distance, and the zoom keeps stepping every frame while
			// the fingers stay apart or together.
			if(olddist==0){
				olddist = newdist;
			}
			
			// A larger size shows more world, so pinching in or scrolling up zooms out. The checks
			// cap the size at about 4.0 and 1.8 in 0.1 steps.
			if (newdist < olddist || mouseScroll > 0) {
				if(ortografic<=3.9f){
					ortografic += 0.1f;
				}					
			} else if (newdist > olddist || mouseScroll < 0) {
				if(ortografic>=1.9f){
					ortografic -= 0.1f;
				}				
			}			
		}
		// Resetting here lets the next pinch take a new baseline.
		if (Input.touchCount==0 && mouseScroll == 0) {
			olddist =0;
		}
	}
	private void OneToch (){
		if (Input.GetMouseButtonDown(0)) {
			OneTouchBegin(Input.mousePosition);
		}
		if (Input.GetMouseButton(0)) {			
			OneTouchMove(Input.mousePosition);
		}		
	}
	private void Mouse(){
		if (!MApplication.instance.pause) {
			OneToch ();
			TooToch ();
		}
	}
	private void CameraZoom()
	{
		// Pressing CamRem sets -1, which grows the size, and CamAdd sets +1. The zoom repeats
		// every frame until the mouse button is released.
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
			RaycastHit2D[] hit = Physics2D.RaycastAll(ray.origin, ray.direction);
			foreach(RaycastHit2D h in hit){					
				if(h.collider.name == "CamRem" ){
					CamFlag = -1;
					ClickObj = "CamRem";
					
					break;
				
				}else if(h.collider.name == "CamAdd" ){
					CamFlag = 1;
					ClickObj = "CamAdd";
					break;
				}
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			if(ClickObj == "CamAdd" || ClickObj == "CamRem"){
				ClickObj = string.Empty;
				CamFlag = 0;
			}
		}
		if(CamFlag>0){
			if(ortografic>=1.9f){
				ortografic -= 0.1f;
			}
		}else if(CamFlag<0){
			if(ortografic<=3.9f){
				ortografic += 0.1f;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if (!MApplication.instance.pause) {
			CameraZoom();
		}
		Mouse();
		GetComponent<Camera>().orthographicSize = ortografic; // the zoom, applied
		if (!move) {
			// Finds the world point at the viewport centre at the depth of (0,0,-10). The
			// difference gives the shift that would centre the camera on the origin.
			Vector3 point = GetComponent<Camera>().WorldToViewportPoint (new Vector3(0f,0f,-10f));
			
			delta = new Vector3(0f,0f,-10f) - GetComponent<Camera>().ViewportToWorldPoint (new Vector3(0.5f, 0.5f, point.z));
			
			Vector3 destination = transform.position + delta;
			// SmoothDamp covers most of the distance in about dampTime seconds, keeping velocity
			// between frames.
			transform.position =  CheckCam(Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime));
		}
		
	}
}
