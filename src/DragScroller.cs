/*
 * Lays the items out as sprites on a flattened ellipse around this object and rotates them one
 * slot at a time, from arrow clicks or horizontal drags. Start builds the slot positions, spawns
 * one sprite per item, places the arrows beside the front slot and sizes the collider from them,
 * in that order. A step recomputes the slots and tweens every sprite to its neighbouring slot for
 * 0.5 s. On completion it rotates the objects array so that an index again names a slot, then
 * reapplies draw order, alpha and scale. is_in_move blocks new steps until that completion runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class DragScroller : MonoBehaviour {

	public Sprite[] items;
	public GameObject leftarrow,rightarrow;
	public GameObject sprite;
	/// <summary>
	/// Slot positions, with index 0 at the bottom of the ellipse; any Inspector values are replaced
	/// in Start and again on every step.
	/// </summary>
	public Vector2[] points;
    /// <summary>
    /// Sprites by slot: after every completed step objects[i] stands at points[i].
    /// </summary>
    private GameObject[] objects;
	/// <summary>
	/// Stays set for the whole 0.5 s tween; move_to_other_mode returns at once while it is set.
	/// </summary>
	private bool is_in_move = false;
	/// <summary>
	/// Step direction, read both when a move starts and when objects_change_number rotates the
	/// array at completion; true moves each sprite to the next slot.
	/// </summary>
	private bool is_next_button_pressed = true;
	/// <summary>
	/// 1-based counter that wraps from items.Length to 1 and from 1 to items.Length.
	/// </summary>
	public int current_item_number = 1;
	public float inited_picture_scale = 1f;
	public float Radius = 2.0f;
	public float Circle_shrink = 0.1f;
	public float Min_alpha_value = 0.5f;
	public float Min_scale_value = 0.3f;
	public bool is_touchable = true;
	/// <summary>
	/// Mouse position in screen pixels where the current drag started or last produced a step.
	/// </summary>
	private Vector2 initial_position;

	void Start () {
		initial_position = new Vector2();
		points = new Vector2[items.Length];
        objects = new GameObject[items.Length];
        fill_points_array_and_shrink();
		put_sprites_to_points();
        
        
		// Arrows are placed from objects[0], so the sprites must exist first; the collider is then
		// sized from the arrows' transforms and MSprite sizes.
		locate_arrows();
		resize_scroller_collider();
        
		leftarrow.GetComponent<MButton>().onClick = delegate(MButton a) {
			left_arrow_onclick_handler();
		};
		
		rightarrow.GetComponent<MButton>().onClick = delegate(MButton a) {
			right_arrow_onclick_handler();
		};
	}

	void left_arrow_onclick_handler() {
		is_next_button_pressed = false;
		move_to_other_mode();
	}
	
	void right_arrow_onclick_handler() {
		is_next_button_pressed = true;
		move_to_other_mode();
	}


	void fill_points_array_and_shrink () {
		for (int i = 0; i < items.Length; i++) {
			Vector3 center = gameObject.transform.position;
			// Slot i sits at angle -π/2 + 2πi/n, so slot 0 is the bottom (front) point, and the
			// vertical radius is Radius * Circle_shrink. With 4 items, Radius 2 and Circle_shrink
			// 0.1, the slots are (cx, cy-0.2), (cx+2, cy), (cx, cy+0.2) and (cx-2, cy).
			points[i] = new Vector2(center.x + Radius * Mathf.Cos(-Mathf.PI/2 + 2 * Mathf.PI * i / items.Length), center.y + Radius * Mathf.Sin(-Mathf.PI/2 + 2 * Mathf.PI * i / items.Length) * Circle_shrink);
		}
	}
	
	void put_sprites_to_points () {
		for (int i = 0; i < items.Length; i++) {
			GameObject new_object = Instantiate(sprite);
			new_object.transform.parent = gameObject.transform;
			new_object.GetComponent<SpriteRenderer>().sprite = items[i];
            // Keeps the prefab's own z; only x and y come from the slot.
            new_object.transform.position = new Vector3(points[i].x,points[i].y,new_object.transform.position.z);
			new_object.GetComponent<MSprite>().alpha = y_to_alpha(points[i].y);
			MSprite ms = new_object.GetComponent<MSprite>();
			float v = y_to_scale(points[i].y);
			new_object.GetComponent<MSprite>().scaleY = v;
			ms.scaleX = v;
		    objects[i] = new_object;
		}
		objects_change_layer_order ();
	}

	float y_to_alpha (float pos_y) {
		Vector3 center = gameObject.transform.position;
		// Maps height on the ellipse linearly: the bottom point (center.y - Radius*Circle_shrink)
		// gives 1 and the top gives Min_alpha_value. With Min_alpha_value 0.5, a point level with
		// the center gives 0.75. Radius and Circle_shrink form the divisor, so neither may be
		// zero.
		return Min_alpha_value + (1.0f - Min_alpha_value) * ((-(pos_y - center.y) + Radius * Circle_shrink)/(2 * Radius * Circle_shrink));
	}

	float y_to_scale (float pos_y) {
		Vector3 center = gameObject.transform.position;
		// Same mapping as y_to_alpha but with Min_scale_value, then multiplied by
		// inited_picture_scale, so the front sprite gets exactly inited_picture_scale.
		return (Min_scale_value + (1.0f - Min_scale_value) * ((-(pos_y - center.y) + Radius * Circle_shrink)/(2 * Radius * Circle_shrink))) * inited_picture_scale;
	}

	void locate_arrows () {
		// Both arrows line up with the front slot and are pushed outward by Radius plus half of
		// each arrow's width and half of the front sprite's width.
		leftarrow.GetComponent<MSprite>().y = rightarrow.GetComponent<MSprite>().y = objects[0].transform.position.y;
		leftarrow.GetComponent<MSprite>().x = objects[0].transform.position.x - Radius - leftarrow.GetComponent<MSprite>().width/2 - objects[0].GetComponent<MSprite>().width/2;
		rightarrow.GetComponent<MSprite>().x = objects[0].transform.position.x + Radius  + rightarrow.GetComponent<MSprite>().width/2 + objects[0].GetComponent<MSprite>().width/2;
	}

	void move_to_other_mode () {
		if(is_in_move) return;//if in move return;
		is_in_move = true;
		// Slots are rebuilt from the current transform position, so a scroller that has been moved
		// steps around its new center.
		fill_points_array_and_shrink();
		if(is_next_button_pressed) {
			if(current_item_number != items.Length) current_item_number++;
			else current_item_number = 1;
		}
		else {
    		if(current_item_number != 1) current_item_number--;
    		else current_item_number = items.Length;
		}
		for (int i = 0; i < items.Length; i++) {
			int next = 0;
			if(is_next_button_pressed) next = (i < items.Length - 1) ? i + 1 : 0;
			else next = (i > 0) ? i - 1 : items.Length - 1;
			
			// While the tween runs, the draw order is simply the slot index;
			// objects_change_layer_order restores the front-first order at completion.
			objects[i].GetComponent<Renderer>().sortingOrder = i;
			// The sprite in slot i heads to slot i+1 when stepping forward and to slot i-1 when
			// stepping backward, wrapping at both ends; z is left unchanged.
			objects[i].transform.DOMove(new Vector3(points[next].x, points[next].y, objects[i].transform.position.z), 0.5f);
		}
		Vector3 center = gameObject.transform.position;
		// The scroller is tweened to the position it already has, so nothing moves; the tween only
		// serves as a 0.5 s timer for the completion callback.
		transform.DOMove(center, 0.5f).OnComplete(middle_move_complete); // ends with the items' move
	}
	
	void middle_move_complete () {
		objects_change_number();
		objects_change_layer_order();
		// Alpha and scale are set only here, from the positions the sprites reached, so they jump
		// at the end of each step rather than changing during it.
		foreach (GameObject o in objects) {
			MSprite ms = o.GetComponent<MSprite>();
			ms.alpha = y_to_alpha(o.transform.position.y);
			ms.scaleX = ms.scaleY = y_to_scale(o.transform.position.y);
		}
		move_complete();
	}

	void move_complete () {
		is_in_move = false;
	}

	void objects_change_number () {
		GameObject end = null;
		// Rotates the array the same way the sprites moved: forward, the last element wraps to
		// index 0 and the rest shift up; backward, index 0 wraps to the end.
		if(is_next_button_pressed) {
			end = objects[items.Length - 1];
			for(int i=items.Length - 2;i >= 0;i--)
				objects[i + 1] = objects[i];
			objects[0] = end;
		}
		else {
			end = objects[0];
			for(int i = 1; i < items.Length; i++) 
				objects[i - 1] = objects[i];
			objects[items.Length - 1] = end;
		}
	}

	void objects_change_layer_order () {
		for(int i = 0; i < items.Length; i++) {
			// Integer division puts the highest order at the front: with 4 items, slots 0..3 get
			// orders 3, 2, 1, 0; with 5 items they get 3, 2, 1, 0, 1.
			objects[i].GetComponent<Renderer>().sortingOrder = Mathf.Abs(items.Length/2 + 1 - i);
			objects[i].GetComponent<Renderer>().sortingLayerName = "ui";
		}			
	}

	void resize_scroller_collider () {
		// Width is the gap between the two arrow positions less one left-arrow width, and height
		// is the left arrow's height. The box is shifted vertically to the arrows' row.
		gameObject.GetComponent<BoxCollider2D>().size = new Vector2(rightarrow.transform.position.x - leftarrow.transform.position.x - leftarrow.GetComponent<MSprite>().width, leftarrow.GetComponent<MSprite>().height);
		gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(0,rightarrow.transform.position.y - gameObject.transform.position.y);
	}
    
	void OnMouseDown () {
        
        if(!is_touchable) return;
        initial_position = new Vector2(Input.mousePosition.x,Input.mousePosition.y);        
	}
	
	void OnMouseDrag () {
        if(!is_touchable) return;
        Vector2 new_position = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
        // Thresholds are in screen pixels: a rightward drag over 150 steps forward and a leftward
        // one over 100 steps backward. A drag from x=100 to x=260 passes 150 and steps once, then
        // measures again from 260. If a step is still running, the request is dropped but the
        // origin is still reset.
        if((new_position - initial_position).magnitude > 150f) {
            if((new_position - initial_position).x > 0) {
                right_arrow_onclick_handler();
                initial_position = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
            }
        }
        if((new_position - initial_position).magnitude > 100f) {
            if((new_position - initial_position).x < 0) {
                left_arrow_onclick_handler();
                initial_position = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
            }
        }
	}

	void OnMouseUp() {
        if(!is_touchable) return;
	}
	// Update is called once per frame
	void Update () {
	    	        
	}
}
