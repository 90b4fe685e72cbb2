using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        // This script allows you to click on objects in the scene, and it 
        // will place the target at that point, and if there is a surface
        // there, put the target slightly above the surface.

        public GameObject setTargetOn;
            // optionally set the position of this object to this target.

        public float surfaceOffset = 1.5f;
            // how high above the hit surface to raise the target.


        // Update is called once per frame
        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit rh = new RaycastHit();

                if (Physics.Raycast(ray, out rh))
                {
                    // Offsetting along the surface normal lifts the target away from walls and
                    // slopes as well as floors; e.g. a hit on flat ground with offset 1.5 sits 1.5
                    // units above it.
                    transform.position = rh.point + rh.normal*surfaceOffset;

                    if (setTargetOn != null)
                    {
                        // SendMessage passes this transform to a SetTarget method on the receiver;
                        // if there is none, Unity logs an error by default.
                        setTargetOn.SendMessage("SetTarget", transform);
                    }
                }
            }
        }
    }
}
