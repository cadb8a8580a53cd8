/*
 * Turns pointer drags into rotation of a UI steering wheel. The press records the pointer's angle
 * from straight up around the wheel's screen-space centre. Each drag adds the change in that angle
 * to wheelAngle. Update then applies wheelAngle as a z rotation.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


public class steeringWheel_ : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    private float wheelAngle;
    private bool wheelBeingHeld;
    private float wheelPrevAngle;
    private float wheelReleasedSpeed = 250.0f;

    private RectTransform rect;  // rect
    /// <summary>
    /// Set once in Start, so it goes stale if the wheel moves or the screen is resized.
    /// </summary>
    private Vector2 centerPoint;       // rect-center position
    private float maximumSteeringAngle = 100000;

    private int counter;
    private bool flag;

    public int CounterCircle;
    private float lessangle;

    
    // Use this for initialization
    void Start()
    {

        rect = gameObject.GetComponent<RectTransform>();
        getcenterPoint();
        CounterCircle = 0;

    }


    // Update is called once per frame
    void Update()
    {
  

        // Negative accumulated angles are never applied, so the wheel stays at its last
        // non-negative pose.
        if (wheelAngle >= 0)
        {
            rect.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -1) * wheelAngle);
        }

    }
    /// <summary>
    /// Zeroing the previous angle makes the next drag measure its change from straight up.
    /// </summary>
    void angle_ovveride()
    {
        wheelPrevAngle = 0;
    }

    void getcenterPoint()
    {
        Vector3[] worldCorners = new Vector3[4];
        rect.GetWorldCorners(worldCorners);

        // change world corners to screen corners
        for (int i = 0; i < 4; i++)
        {
            worldCorners[i] = RectTransformUtility.WorldToScreenPoint(null, worldCorners[i]);
        }
        // Corner 0 is bottom-left and corner 2 is top-right. The rectangle's y is the top edge, so
        // subtracting half the height gives the middle. For corners (100,50) and (300,250), the
        // centre is (200,150).
        Vector3 lt = worldCorners[0];
        Vector3 br = worldCorners[2];

        float width = br.x - lt.x;
        float height = br.y - lt.y;

        Rect myRect = new Rect(lt.x, br.y, width, height);
        centerPoint = new Vector2(myRect.x + (myRect.width * 0.5f), myRect.y - (myRect.height * 0.5f));

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        Vector2 currentInputPos = eventData.position;
        wheelBeingHeld = true;
        // Vector2.Angle is unsigned, from 0 to 180, so it cannot tell the left side of the wheel
        // from the right.
        wheelPrevAngle = Vector2.Angle(Vector2.up, currentInputPos - centerPoint);

    }


    public void OnDrag(PointerEventData eventData)
    {
        Vector2 currentInputPos = eventData.position;
        float currentInputAngle = Vector2.Angle(Vector2.up, currentInputPos - centerPoint);
       
        // Inside a 10-pixel radius of the centre, small moves give large angle swings, so they are
        // ignored. The previous angle is still updated below.
        if (Vector2.Distance(currentInputPos, centerPoint) > 10)//this method imposes the avoidance of unnecessary calculation
        {
            CounterCircle += 1;
            if (!GameObject.Find("s_wheel").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("s_wheel").GetComponent<AudioSource>().Play();
            }
            print(CounterCircle);

            // The side of the centre restores the sign. On the right, a pointer going from 30 to
            // 60 degrees adds 30. On the left, the same change subtracts 30, and both cases turn
            // the wheel clockwise.
            if (currentInputPos.x > centerPoint.x )
            {
                wheelAngle += (currentInputAngle - wheelPrevAngle);
          
            }
            else
            {
                wheelAngle -= (currentInputAngle - wheelPrevAngle);

            }
            

        }
        
        wheelPrevAngle = currentInputAngle;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        // A last drag step records any movement between the final drag event and the release.
        OnDrag(eventData); // trigger OnDrag() function
        wheelBeingHeld = false;
       
    }
    
}
