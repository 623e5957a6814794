using UnityEngine;
using UnityEngine.UI;

namespace EVP
{
    /// <summary>
    /// Draws a steering wheel with IMGUI and turns mouse or touch drags around its centre into an
    /// angle, published each frame through the static returningvalue.
    /// </summary>
    public class SteeringWheel : MonoBehaviour
    {

        private float wheelAngle;
        private bool wheelBeingHeld;
        private Rect wheelPosition;
        private Vector2 wheelCenter;
        private float wheelTempAngle;

        public Texture2D wheelTexture;

        public float maximumAngle = 200.0f;
        public Vector2 deltaPivot = Vector2.zero;

        public static float returningvalue;
        public float wheelFreeSpeed = 200.0f;

        // Use this for initialization
        void Start()
        {
            wheelBeingHeld = false;

            // The wheel is a square whose side is a seventh of width plus height, anchored at the
            // left edge, 62% of the way down in GUI coordinates (top-left origin). For 1920x1080
            // that is a 428 pixel square at y 669.6.
            wheelPosition = new Rect(Screen.width * 0, Screen.height * 0.62f,
            (Screen.width + Screen.height) / 7, (Screen.width + Screen.height) / 7);

            // The centre is kept in Input.mousePosition space (bottom-left origin), so the y value
            // is flipped from the GUI rect.
            wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f,
            Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);

            wheelAngle = 0.0f;
        }

        public float GetAngle()
        {
            // Normalised to the range -1 to 1, since wheelAngle is clamped to plus or minus
            // maximumAngle while held.
            return wheelAngle / (maximumAngle);

        }

        void OnGUI()
        {
            //We have to save the matrix' state because we're going to modify it
            Matrix4x4 oldMatrix = GUI.matrix;

            //This rotates the matrix around the wheel's center
            GUIUtility.RotateAroundPivot(wheelAngle, wheelPosition.center + deltaPivot);

            //Here we will draw the wheel
            GUI.DrawTexture(wheelPosition, wheelTexture);

            //Restore the matrix
            GUI.matrix = oldMatrix;
        }

        // Update is called once per frame
        void Update()
        {
            // Published before this frame's rotation, so readers see last frame's angle.
            returningvalue = GetAngle();

            if (wheelBeingHeld)
            {
                Vector2 mousePosition = Input.mousePosition;

                //Vector2.Angle returns always a possitive number. That's why we have to handle other cases aswell
                float difAngle = Vector2.Angle(Vector2.up, mousePosition - wheelCenter);

                // Drags within 20 pixels of the centre are ignored, where a small pointer move
                // would swing the angle wildly.
                if (Vector2.Distance(mousePosition, wheelCenter) > 20.0f)
                {
                    // Vector2.Angle has no sign, so the side of the centre decides whether the
                    // change in angle turns the wheel clockwise or back.
                    if (mousePosition.x > wheelCenter.x)
                    {
                        wheelAngle += (difAngle - wheelTempAngle);
                    }
                    else
                    {
                        wheelAngle -= (difAngle - wheelTempAngle);
                    }
                }

                //To avoid abnormalities when rotating the wheel
                if (wheelAngle > maximumAngle)
                {
                    wheelAngle = maximumAngle;
                }
                else if ((wheelAngle < -maximumAngle))
                {
                    wheelAngle = -maximumAngle;
                }


                // Stored even when the drag was inside the dead zone, so the next frame measures
                // from the current pointer angle.
                wheelTempAngle = difAngle;

                //Check the mouse to not be pressed to stop rotating the wheel
                if (Input.GetMouseButtonUp(0))
                    wheelBeingHeld = false;

            }
            else
            {
                //Check the mouse to be pressed to begin rotating the wheel

                if (Input.GetMouseButtonDown(0))
                {

                    // Rect.Contains works in GUI space, so the pointer's y is flipped before
                    // testing.
                    if (wheelPosition.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
                    {
                        Vector2 mousePosition = Input.mousePosition;

                        wheelBeingHeld = true;
                        wheelTempAngle = Vector2.Angle(Vector2.up, mousePosition - wheelCenter);

                    }
                }

                //If we aren't holding the wheel and it has an angle we make it return straight
                if (!Mathf.Approximately(0, wheelAngle))
                {
                    // Return speed is in degrees per second, independent of frame rate.
                    float wheelDifAngle = wheelFreeSpeed * Time.deltaTime;

                    //If the angle to return is bigger than the one we have then set the wheel straight
                    if (Mathf.Abs(wheelDifAngle) > Mathf.Abs(wheelAngle))
                    {
                        // Snapping to zero avoids overshooting past centre and oscillating.
                        wheelAngle = 0;
                        return;
                    }
                    else if (wheelAngle > 0)
                    {
                        wheelAngle -= wheelDifAngle;
                    }
                    else
                    {
                        wheelAngle += wheelDifAngle;
                    }
                }
            }
        }
    }
}
