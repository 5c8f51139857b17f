/*
 * Controls one door, which opens by a click, a swipe in one direction, sliding a latch, or
 * clicking both leaves of a double door. OnMouseDown handles clicks and starts mouse drags, and
 * Update reads touch swipes and finishes drags. Update acts only while this door's number, given
 * by CoridorCreator through SetDoor, equals InstCTRL.curOpenedDoors. A successful open runs
 * AnimationAction, which notifies an optional recipient, plays the animation, updates the score
 * and turns off the script. AnimationCrush, which Death sends on a collision, counts the door as
 * opened and crushes it or each leaf.
 */
using UnityEngine;
 
 
 public class DoorCTRL : MonoBehaviour {
 
	/// <summary>
	/// zadvijka is a latch. Sliding it, or clicking with the knife or drel gift, plays animatedGO's
	/// animation and changes the door to a click door. twice is the two-leaf door, counted through
	/// UpCount.
	/// </summary>
	public enum DoorState {swipeRight, swipeLeft, swipeUp, swipeDown, click, twice, zadvijka};
	public DoorState doorState;
	public AnimationClip crushAnim;
	/// <summary>
	/// Set when the mouse is pressed on this collider and cleared on release. The mouse drag checks
	/// in Update run only while it is true.
	/// </summary>
	private bool selected = false;
	/// <summary>
	/// The start point of the current mouse drag or tracked touch. Movement is measured from here,
	/// not from the previous frame.
	/// </summary>
	private Vector2 mPos;
	/// <summary>
	/// Number of leaves of a double door that have been clicked.
	/// </summary>
	private int count = 0;
	public GameObject animatedGO;
	/// <summary>
	/// Finger id of the touch being tracked, or -1 when no touch is tracked.
	/// </summary>
	private int SwipeID;
 
    //Отправка сообщений при открывании двери
    public GameObject recipient;
    /// <summary>
    /// Name of the method AnimationAction calls on recipient. It is not used when recipient is
    /// null.
    /// </summary>
    public string message;
    
    /// <summary>
    /// Sequence number from SetDoor. The door reads swipes only while this equals
    /// InstCTRL.curOpenedDoors.
    /// </summary>
    public int number;
    
    void Start() {
     // Must be -1 before the first Update, because the default of 0 is a valid finger id and would
     // look like a touch already being tracked.
     SwipeID = -1;
    }
 
	/// <summary>
	/// Clicks count only while the player is alive. A click door opens at once; other kinds only
	/// start a drag.
	/// </summary>
	void OnMouseDown() {
		if(Movement.playerState == Movement.PlayerState.alive) {
            if(doorState == DoorState.click) {	
				AnimationAction();
			} else {
				if (doorState == DoorState.zadvijka) {
					// With the knife or drel gift, a click opens the latch. It plays the gift
					// animation and magic sound, changes the door to a click door, and returns so
					// no drag starts; the next click opens the door.
					if ((GiftHelper.giftState == GiftHelper.GiftState.knife) || (GiftHelper.giftState == GiftHelper.GiftState.drel)) {
						animatedGO.animation.Play();
						GiftHelper.ctrl.AnimationAction();
						SoundCTRL.ctrl.MagicSound();
						doorState = DoorState.click;
						return;
					}
				}
				selected = true;
				// The start point is saved only while the left button is held, which is true for
				// an ordinary left click.
				if(Input.GetMouseButton(0)) {
					mPos = Input.mousePosition;
				}
			}
		}
	}
	
	void OnMouseUp() {
		selected = false;
	}
	//Swipe
	void Update() {
		// Only the door whose number matches the opened-door count reads input, so only the next
		// door in the sequence responds.
		if(enabled == true)
		if(number == InstCTRL.curOpenedDoors)
		        {
			
                 if(Input.touchCount > 0) {
                      foreach (Touch touch in Input.touches) {
                            Vector2 pos = touch.position ;
                            float MinSwipeDist = 2.0f; 
 
                            // A new touch is tracked only when no touch is being tracked. Other
                            // fingers are ignored until that touch ends or a swipe is decided.
                            if (touch.phase == TouchPhase.Began  && SwipeID == -1 )
                            {
                                SwipeID = touch.fingerId;
                                mPos = pos;
                            }
                            else if(touch.fingerId == SwipeID && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                            {
                                Vector2 deltaSwipe = pos - mPos;
 
                                // A swipe is decided on the first move more than 2 pixels from the
                                // start. SwipeID is then reset, so each touch gives at most one
                                // decision.
                                if (touch.phase == TouchPhase.Moved && deltaSwipe.magnitude > MinSwipeDist)
                                {
                                        SwipeID = -1;
 
                                             // The swipe is vertical when the y distance is larger
                                             // than the x distance; equal distances count as
                                             // horizontal.
                                             if (Mathf.Abs(deltaSwipe.x) < Mathf.Abs(deltaSwipe.y))
                                             {
 
                                                    if (deltaSwipe.y > 0)
                                                    {
                                                       if (doorState == DoorState.swipeUp) {
															AnimationAction();	
														}
                                                    }
 
                                                    else 
                                                    {
														if(doorState == DoorState.swipeDown) {
															AnimationAction();
														}
 
                                                    }
 
                                             }
 
                                             else
                                             {
 
                                                  // A positive x is a move to the right, which opens a
                                                  // swipeLeft door. A move to the left opens a
                                                  // swipeRight door or slides a latch.
                                                  if (deltaSwipe.x > 0)
                                                   {
													    if(doorState == DoorState.swipeLeft) {
															AnimationAction();
													    }
                                                   }                                                      
 
                                                    else 
                                                    {
													    if(doorState == DoorState.swipeRight) {	
															AnimationAction();
													    } else if (doorState == DoorState.zadvijka) {
															// Sliding the latch does not open the door. It
															// changes the door to a click door that opens on the
															// next tap.
															animatedGO.animation.Play();
															doorState = DoorState.click;
														}
                                                    }
                                               
                                              }
                     
                            }
                            }
                            else if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
                            {
                                // Any finger that ends or is cancelled clears the tracking.
                                SwipeID = -1;
                            }
         
                      }
                }
                // Not touchscreen
                else if(Input.GetMouseButton(0) && selected == true) {
                    // The mouse version runs only when there are no touches and the left button is
                    // held after a press on this door. Thresholds use integer division of the
                    // screen size. On 1920x1080, a vertical swipe needs more than 54 pixels of
                    // travel and 30 more vertical than horizontal. A horizontal swipe needs more
                    // than 87 pixels and 48 more horizontal than vertical.
                    if(doorState == DoorState.swipeUp) {
                      if((Input.mousePosition.y - mPos.y) > (Screen.height/20)) {
                        if(Mathf.Abs(Input.mousePosition.y - mPos.y) - Mathf.Abs(Input.mousePosition.x - mPos.x) > Screen.height/35) {
                            AnimationAction();
                        }
                     }
                   }
                   else if(doorState == DoorState.swipeRight) {
                     if((mPos.x - Input.mousePosition.x) > (Screen.width/22)) {
                        if(Mathf.Abs(Input.mousePosition.x - mPos.x) - Mathf.Abs(Input.mousePosition.y - mPos.y) > Screen.width/40) {
                            AnimationAction();
                         }
                     }
                   }
                   else if(doorState == DoorState.swipeDown) {
                    if((mPos.y - Input.mousePosition.y) > (Screen.height/20)) {
                       if(Mathf.Abs(Input.mousePosition.y - mPos.y) - Mathf.Abs(Input.mousePosition.x - mPos.x) > Screen.height/35) {
                            AnimationAction();
                        }
                     }
                   }
                    else if(doorState == DoorState.swipeLeft) {
                    if((Input.mousePosition.x - mPos.x) > (Screen.width/22)) {
                        if(Mathf.Abs(Input.mousePosition.x - mPos.x) - Mathf.Abs(Input.mousePosition.y - mPos.y) > Screen.width/40) {
                            AnimationAction();
                        }
                      }
                    } else if (doorState == DoorState.zadvijka) {
						// The latch slides with the same leftward move as swipeRight.
						if (mPos.x - Input.mousePosition.x > (Screen.width / 22)) {
							if(Mathf.Abs(Input.mousePosition.x - mPos.x) - Mathf.Abs(Input.mousePosition.y - mPos.y) > Screen.width/40) {
								animatedGO.animation.Play();
								doorState = DoorState.click;
                    		}
                        }
					}
              }
		}
    }
	
	void AnimationAction() {
		// Checking enabled makes the door open only once; later calls do nothing.
		if(enabled == true) {
    	    if(recipient != null) {
            recipient.SendMessage(message);
            }
			animation.Play();
			// Sends the same UpdateScore message that Counter sends.
			InstCTRL.interf.SendMessage("UpdateScore");
			// Turning off the script stops Update, so the door stops reading input.
			enabled = false;
		}
    }
	
	void AnimationCrush() {
	    // Counted as opened even though the door was crushed, which makes the next numbered door
	    // the active one.
	    InstCTRL.curOpenedDoors++;
		if(doorState != DoorState.twice) {
        // crushAnim is played by its name, so the clip has to be registered on this door's
        // Animation component.
        animation.Play(crushAnim.name);         
		enabled = false;
		}
		  else if (doorState == DoorState.twice) {
                // A double door stays enabled here and crushes each leaf. Door_helper skips any
                // leaf that was already clicked.
                transform.Find("Door_1").SendMessage("Crush");
				transform.Find("Door_2").SendMessage("Crush");
          }
	}
	
	//Счётчик открытых створок двойной двери
	void UpCount() {
	  count++;
       // When both leaves of an enabled double door are clicked, the Death child is turned off so
       // it cannot damage the player, the door is scored, and the script is turned off.
       if(doorState == DoorState.twice && count == 2 && enabled == true) {
	     transform.Find("Death").gameObject.SetActive(false);
	     InstCTRL.interf.SendMessage("UpdateScore");
         enabled = false;
      }
	}		
    void SetDoor(int n) {
        // CoridorCreator calls this through SendMessage right after it spawns the door.
        number = n;
    }
}
