using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Moves this object each frame by speed times direction. With isLooping, it also recycles its
/// Renderer children to form an endless strip.
/// </summary>
public class ScrollingScript : MonoBehaviour

{
    public Vector2 speed = new Vector2(10, 10);
    public Vector2 direction = new Vector2(-1, 0);
    public bool isLinkedToCamera = false;

	public bool isLooping = false;
 

	// List of children with Renderer components
	private List<Transform> backgroundPart;
 
	// Start is called before the first frame update.
	void Start() {
 
		// For infinite background only
		if(isLooping)
		{        
			// Get all the children
			backgroundPart = new List<Transform>();
 
			// Only children that have a Renderer are used, since recycling needs their bounds and
			// their visibility.
			for(int i = 0; i < transform.childCount; i++)
			{
				Transform child = transform.GetChild(i);
 
				// Add only the visible children
				if(child.renderer != null)
				{
					backgroundPart.Add(child);
				}
			}
 
			// Sort by position.
			// Note: Get the children from left to right.
			// We would need to add a few conditions to handle
			// all the possible scrolling directions.
			backgroundPart = backgroundPart.OrderBy(
				t => t.position.x
			).ToList();
		}
	}
 
 
	// Update is called once per frame
	void Update() {
        // Movement
        Vector3 movement = new Vector3(
            speed.x * direction.x,
            speed.y * direction.y,
            0);
 
        // Scaling by deltaTime makes speed units per second. Speed 10 with direction -1 moves the
        // object 10 units left each second.
        movement *= Time.deltaTime;
        transform.Translate(movement);

        // Move the camera
        if(isLinkedToCamera)

        {

            Camera.main.transform.Translate(movement);

        }

		// Loop
		if(isLooping)

		{

			// Get the first object.
			// The list is ordered from left (x position) to right.
			Transform firstChild = backgroundPart.FirstOrDefault();

			// The list is empty when no child has a Renderer, and then nothing is recycled.
			if(firstChild != null)

			{
				// Check if the child is already (partly) before the camera.
				// We test the position first because the IsVisibleFrom
				// method is a bit heavier to execute.
				if(firstChild.position.x < Camera.main.transform.position.x)
				{
					// If the child is already on the left of the camera,
					// we test if it's completely outside and needs to be
					// recycled.
					if(firstChild.renderer.IsVisibleFrom(Camera.main) == false)
					{
						// Get the last child position.
						
						Transform lastChild =
							backgroundPart.LastOrDefault();

						// The new x is the last tile's x plus its width, which assumes every tile
						// has the same pivot. A last tile at x 20 with width 10 puts the recycled
						// one at 30.
						Vector3 lastPosition =
							lastChild.transform.position;

						Vector3 lastSize =
							(lastChild.renderer.bounds.max - lastChild.renderer.bounds.min);
						
						// Set the position of the recycled one to be
						// AFTER the last child.
						
						// Note: Set the position to the end of the LastChild
						// if we want to have tile without empty space
						// between them.
						
						firstChild.position = new Vector3(
							lastPosition.x + lastSize.x,
							firstChild.position.y,
							firstChild.position.z);
						
						// Set the recycled child to being the last
						// so the list stays ordered from left to right.
						backgroundPart.Remove(firstChild);
						// Moving the recycled tile to the end keeps the list sorted left to right,
						// so the leftmost tile stays first.
						backgroundPart.Add(firstChild);
					}
				}
			}
		}
    }


}
