/*
 * Pans the camera sideways while the left mouse button is held, starting only after a 0.2-second
 * hold, and snaps it back inside x of about ±2.3. Releasing the button clears the timer and drag
 * flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class SceneDrag : MonoBehaviour
{
 
    bool isDrag = false;
    Vector3 lastPoint;
    Vector3 currentPoint;
    Vector3 moveDir;
    [SerializeField] private Camera eyeCamera;
    private float currentTime = 0;
    void Update()
    {
     
        if (Input.GetMouseButton(0))
        {
            currentTime += Time.deltaTime;
            // A click shorter than 0.2 seconds never sets isDrag, so it causes no pan.
            if (currentTime >= 0.2f)
            {
                isDrag = true;
            }

            if (isDrag)
            {
                float h = Input.GetAxis("Mouse X");
                float v = Input.GetAxis("Mouse Y");
                // Negated axes move the camera against the mouse, so the scene follows the cursor.
                moveDir = h * -eyeCamera.transform.right + v * -eyeCamera.transform.forward;
                moveDir.y = 0;
                // The drag pans sideways; z stays where the camera is (-5), as the limits keep it.
                moveDir.z=0;
                eyeCamera.transform.position += moveDir * 5 * Time.deltaTime;
                // 获取摄像机位置
                if (eyeCamera.transform.position.x <= -2.3f)
                {
                    // 限制位置
                    eyeCamera.transform.position = new Vector3(-2.29f,0,-5);
                }else if (eyeCamera.transform.position.x >= 2.3f)
                {
                    // 限制位置
                    eyeCamera.transform.position = new Vector3(2.29f,0,-5);
                }
            }
        }
        else
        {
            // Resetting here makes each new press wait the full 0.2 seconds again.
            isDrag = false;
            currentTime = 0;
        }
    }
}
