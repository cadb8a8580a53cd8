/*
 * Makes an object draggable with the mouse so that it keeps its grab point while moving, and
 * returns it to where it started when released. On press it records the start position, plays two
 * sounds, pauses any iTween on the object and shows a target indicator chosen by tag and name. On
 * each drag frame it moves the object and, for each tag, tests the pointer against the renderer
 * bounds of a named scene object, then calls a manager or removes the object on a hit. On release
 * it restores the position, resumes tweens, hides indicators and resets sorting orders, and the
 * three events tell subscribers about press, move and release.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	private Vector3 screenPoint;   //Vector to store the current screen point
	private Vector3 offset;//Vector to store the difference between the mouse position and the object position
	/// <summary>
	/// Position at the moment of press; OnMouseUp puts the object back here, so a drop that misses
	/// every target snaps it home.
	/// </summary>
	private Vector3 pos;

	/// <summary>
	/// Each event is raised before the tag-specific work in its handler and is skipped when nobody
	/// has subscribed.
	/// </summary>
	public event Action ActionDownEvent, ActionMoveEvent, ActionUpEvent;   // Delegates the mouse messages


	void Start()
	{
		// This is a global Input setting, so it applies to all input in the app, not just this
		// object.
		Input.multiTouchEnabled = false;
	}

	void OnMouseDown()
	{
        // Object position minus the pointer's world point, with the depth taken from
        // screenPoint.z; for example, an object at (2,0) grabbed with the pointer at (1.5,0) gives
        // an offset of (0.5,0).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = true;

		if (ActionDownEvent != null)
			ActionDownEvent();
        // Recorded after ActionDownEvent runs, so a subscriber that moves the object on press
        // changes the point it returns to.
        pos = gameObject.transform.position;

        // Both sounds are started on press, the second half a second later; Helper skips a sound
        // that is already playing, so quick repeated presses don't restart it.
        Helper.Instance.PlaySound("s_up", 0f);
        Helper.Instance.PlaySound("s_down", 0.5f);

        // For every tag below, iTween.Pause stops any idle animation while the object is held, and
        // OnMouseUp resumes it.
        if (gameObject.tag == "gift")
        {
            iTween.Pause(gameObject);
        }

        if (transform.tag == "flour")
        {
            iTween.Pause(gameObject);
            // The indicators are shown by setting their scale to 1 or 0.5 and hidden by setting it
            // to 0, not by toggling renderers.
            GameObject.Find("ind_wheat").transform.localScale = new Vector2(1f, 1f);

        }

        if (transform.tag == "gun")
        {
            iTween.Pause(gameObject);

            // The indicator is shown only for the object named gun, though every object tagged gun
            // is paused.
            if (gameObject.name == "gun")
            {
                GameObject.Find("ind_gun").transform.localScale = new Vector2(0.5f, 0.5f);

            }
        }

        if (transform.tag == "mix")
        {
            iTween.Pause(gameObject);

            // All three egg names share the single ind_egg indicator.
            if (gameObject.name == "jug_1")
            {
                GameObject.Find("ind_jug").transform.localScale = new Vector2(1f, 1f);
            }
            if (gameObject.name == "tray_2")
            {
                GameObject.Find("ind_tray").transform.localScale = new Vector2(1f, 1f);

            }
            if (gameObject.name == "egg_10")
            {
                GameObject.Find("ind_egg").transform.localScale = new Vector2(1f, 1f);

            }
            if (gameObject.name == "egg_20")
            {
                GameObject.Find("ind_egg").transform.localScale = new Vector2(1f, 1f);

            }
            if (gameObject.name == "egg_30")
            {
                GameObject.Find("ind_egg").transform.localScale = new Vector2(1f, 1f);

            }
        }

		if (transform.tag == "cook")
		{
			iTween.Pause(gameObject);
			if (gameObject.name == "m_1" || gameObject.name == "m_2")
			{
                // With zero time and zero delay the DOTween scale has no duration, so the
                // indicator appears at once.
                Helper.Instance.SetScale("ind_c_m",0.5f,0.5f,0,0);
			}
			if (gameObject.name == "c_m_10" || gameObject.name == "c_m_20")
			{
                Helper.Instance.SetScale("ind_c_m0", 0.5f, 0.5f, 0f, 0f);

                // Sorting order 200 draws the held object above the scene; OnMouseUp lowers it to
                // 15.
                transform.GetComponent<SpriteRenderer>().sortingOrder = 200;
			}
		}

        if (transform.tag == "egg")
        {
            iTween.Pause(gameObject);
            // Eggs are raised to 200 while held and dropped to 2 on release.
            transform.GetComponent<SpriteRenderer>().sortingOrder = 200;
            Helper.Instance.SetScale("ind_egg", 0.8f, 0.8f, 0f, 0f);

        }
    }

	void OnMouseDrag()
	{

        Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z);
		// Adding the press offset back keeps the grab point fixed: with offset (0.5,0) and the
		// pointer at world (3,0), the object moves to (3.5,0).
		Vector3 currentScreenPoint = Camera.main.ScreenToWorldPoint(position) + offset;

		transform.position = currentScreenPoint;

		// Raised on every drag frame, after the object has moved.
		if (ActionMoveEvent != null)
			ActionMoveEvent();

		if(gameObject.transform.tag == "gift")
		{
            // Every target test in this method is a strict inequality against the target's
            // axis-aligned renderer bounds in x and y only; with bounds from -1 to 1 in x, a
            // pointer at exactly x = 1 counts as outside.
            if (currentScreenPoint.x > GameObject.Find("bus2").transform.GetComponent<Renderer>().bounds.min.x)
			{
                if (currentScreenPoint.x < GameObject.Find("bus2").transform.GetComponent<Renderer>().bounds.max.x)
				{
                    if (currentScreenPoint.y > GameObject.Find("bus2").transform.GetComponent<Renderer>().bounds.min.y)
					{
                        if (currentScreenPoint.y < GameObject.Find("bus2").transform.GetComponent<Renderer>().bounds.max.y)
						{
							// Destroy is deferred to the end of the frame, so this object's name
							// is still readable here; the destroyed gift never gets OnMouseUp, so
							// it is not moved back.
							FindObjectOfType<DelieveryManager>().Gifts(this.gameObject.name);
							Destroy(this.gameObject);
						}
					}
				}
			}
		}
		// ****** FLOUR FARM ********

		if(gameObject.transform.tag == "flour")
		{
            if (currentScreenPoint.x > GameObject.Find("ind_wheat").transform.GetComponent<Renderer>().bounds.min.x)
			{
                if (currentScreenPoint.x < GameObject.Find("ind_wheat").transform.GetComponent<Renderer>().bounds.max.x)
				{
                    if (currentScreenPoint.y > GameObject.Find("ind_wheat").transform.GetComponent<Renderer>().bounds.min.y)
					{
                        if (currentScreenPoint.y < GameObject.Find("ind_wheat").transform.GetComponent<Renderer>().bounds.max.y)
						{
                            // On a hit the indicator is hidden and this Drag component is removed,
                            // so OnMouseUp no longer runs for it and the sack stays where it was
                            // dropped.
                            iTween.Pause(gameObject);
                            
                            GameObject.Find("ind_wheat").transform.localScale = new Vector2(0f, 0f);
                            Destroy(this.gameObject.GetComponent<Drag>());
							// The gameObject itself survives; only the Drag component is removed,
							// so the name can still be passed on.
							FindObjectOfType<FlourHenManager>().WheatSack(this.gameObject.name);

						}
					}
				}
			}
		}

        // ******MIXING CHEF********

        if (gameObject.transform.tag == "mix")
        {
            // Unlike the flour and gift targets, this test leaves the object and its Drag in
            // place, so MixerFunction is called again on every frame the pointer stays inside
            // mix_rect.
            if (currentScreenPoint.x > GameObject.Find("mix_rect").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (currentScreenPoint.x < GameObject.Find("mix_rect").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (currentScreenPoint.y > GameObject.Find("mix_rect").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (currentScreenPoint.y < GameObject.Find("mix_rect").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            if (gameObject.name == "jug_1")
                            {
                                GameObject.Find("ind_jug").transform.localScale = new Vector2(0f, 0f);

                            }
                            if (gameObject.name == "tray_2")
                            {
                                GameObject.Find("ind_tray").transform.localScale = new Vector2(0f, 0f);

                            }

                            if (gameObject.name == "egg_10")
                            {
                                GameObject.Find("ind_egg").transform.localScale = new Vector2(0f, 0f);

                            }
                            if (gameObject.name == "egg_20")
                            {
                                GameObject.Find("ind_egg").transform.localScale = new Vector2(0f, 0f);

                            }
                            if (gameObject.name == "egg_30")
                            {
                                GameObject.Find("ind_egg").transform.localScale = new Vector2(0f, 0f);

                            }
                            // Called for any object tagged mix that reaches mix_rect, whatever its
                            // name.
                            FindObjectOfType<MixingManager>().MixerFunction(this.gameObject.name);

                        }
                    }
                }
            }


        }

		// ****** PROCESS CHEF ********

		if(gameObject.transform.tag == "cook")
		{
            // Two separate targets are tested each frame: c_m for m_1 and m_2, and rect for c_m_10
            // and c_m_20; each manager call repeats on every frame the pointer stays inside.
            if (currentScreenPoint.x > GameObject.Find("c_m").transform.GetComponent<Renderer>().bounds.min.x)
			{
                if (currentScreenPoint.x < GameObject.Find("c_m").transform.GetComponent<Renderer>().bounds.max.x)
				{
                    if (currentScreenPoint.y > GameObject.Find("c_m").transform.GetComponent<Renderer>().bounds.min.y)
					{
                        if (currentScreenPoint.y < GameObject.Find("c_m").transform.GetComponent<Renderer>().bounds.max.y)
						{
							if(gameObject.name == "m_1" || gameObject.name == "m_2")
							{
								FindObjectOfType<ProcessManager>().DragWorking(this.gameObject.name);
							}
						}
					}
				}
			}
            if (currentScreenPoint.x > GameObject.Find("rect").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (currentScreenPoint.x < GameObject.Find("rect").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (currentScreenPoint.y > GameObject.Find("rect").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (currentScreenPoint.y < GameObject.Find("rect").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            // Logs on every frame any cook-tagged object is inside rect, before
                            // the name check.
                            print("aad");
                            if (gameObject.name == "c_m_10" || gameObject.name == "c_m_20")
                            {
                                FindObjectOfType<ProcessManager>().DragWorking2(this.gameObject.name);
                            }
                        }
                    }
                }
            }
        }
        // *********** EGGS ********

        if (gameObject.transform.tag == "egg")
        {
            // The egg's drop target is the same ind_egg object that OnMouseDown scaled up to 0.8.
            if (currentScreenPoint.x > GameObject.Find("ind_egg").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (currentScreenPoint.x < GameObject.Find("ind_egg").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (currentScreenPoint.y > GameObject.Find("ind_egg").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (currentScreenPoint.y < GameObject.Find("ind_egg").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            Destroy(this.gameObject);
                            // Runs after Destroy has been requested; the destruction waits until
                            // the end of the frame, so the name is still available.
                            FindObjectOfType<FlourHenManager>().EggPlaced(this.gameObject.name);

                        }
                    }
                }
            }
        }


		// ****** GUN ********

		if(gameObject.transform.tag == "gun")
		{
            if (currentScreenPoint.x > GameObject.Find("gun_rect").transform.GetComponent<Renderer>().bounds.min.x)
			{
                if (currentScreenPoint.x < GameObject.Find("gun_rect").transform.GetComponent<Renderer>().bounds.max.x)
				{
                    if (currentScreenPoint.y > GameObject.Find("gun_rect").transform.GetComponent<Renderer>().bounds.min.y)
					{
                        if (currentScreenPoint.y < GameObject.Find("gun_rect").transform.GetComponent<Renderer>().bounds.max.y)
						{
								// Called for every gun-tagged object inside gun_rect, on every
								// frame it stays there.
								FindObjectOfType<TopingManager>().SetCreamToping(this.gameObject.name);
						}
					}
				}
			}
		}
	}

	void OnMouseUp()
	{

		Cursor.visible = true;

		if (ActionUpEvent != null)
			ActionUpEvent();

		// Restores the press position for every tag, so only objects or components removed during
		// the drag stay where they were dropped.
		gameObject.transform.position = pos;

		if (gameObject.tag == "gift")
		{
			iTween.Resume(gameObject);
		}


		if (transform.tag == "flour")
		{
			iTween.Resume(gameObject);
            // Hides the wheat indicator whatever happened during the drag.
            GameObject.Find("ind_wheat").transform.localScale = new Vector2(0f, 0f);


		}

		if (transform.tag == "mix")
		{
			iTween.Resume(gameObject);

            if (gameObject.name == "jug_1")
            {
                GameObject.Find("ind_jug").transform.localScale = new Vector2(0f,0f);
            }
            if (gameObject.name == "tray_2")
            {
                GameObject.Find("ind_tray").transform.localScale = new Vector2(0f, 0f);

            }
				if (gameObject.name == "egg_10")
            	{
                	GameObject.Find("ind_egg").transform.localScale = new Vector2(0f, 0f);

          		 }
          	   if (gameObject.name == "egg_20")
          	   {
            	   GameObject.Find("ind_egg").transform.localScale = new Vector2(0f, 0f);

          	   }
          	   if (gameObject.name == "egg_30")
          	   {
            	    GameObject.Find("ind_egg").transform.localScale = new Vector2(0f, 0f);

          	   }
        }

		if (transform.tag == "cook")
		{
			iTween.Resume(gameObject);
			if(gameObject.name == "m_1" || gameObject.name == "m_2")
			{
                Helper.Instance.SetScale("ind_c_m", 0, 0,  0, 0);

			}
			if (gameObject.name == "c_m_10" || gameObject.name == "c_m_20")
			{
                Helper.Instance.SetScale("ind_c_m0", 0, 0, 0, 0);

                 // Returns the cook items to order 15 after the 200 used while dragging.
                 transform.GetComponent<SpriteRenderer>().sortingOrder = 15;
			}
		}
        if (transform.tag == "egg")
        {
            iTween.Resume(gameObject);
            Helper.Instance.SetScale("ind_egg", 0, 0, 0, 0);

            // Eggs go back to order 2, which differs from the order 15 used for cook items.
            transform.GetComponent<SpriteRenderer>().sortingOrder = 2;

        }
			if (transform.tag == "gun")
			{
				iTween.Resume(gameObject);

            // Only the object named gun has an indicator to hide, matching OnMouseDown.
            if (gameObject.name == "gun")
            {
                GameObject.Find("ind_gun").transform.localScale = new Vector2(0f, 0f);

            }
			}
    }
}
