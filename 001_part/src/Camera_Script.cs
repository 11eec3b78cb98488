/*
 * Keeps the camera on the camPos object every frame. While the player's base-layer Animator state
 * is Zipline, it first lifts the camera above camPos and then lowers it back. Update samples that
 * state's hash and normalized time, and LateUpdate, which runs after every Update, places the
 * camera from them.
 */
using System;
using UnityEngine;

[Serializable]
public class Camera_Script : MonoBehaviour
{   
    GameObject camPos; // transform data of camera during gameplay
    GameObject selectedChar;
    Animator charAnim;
    int currentClipHash;
    int ziplineHash;
    Vector3 yAdd;
    Vector3 ySub;
    float yAddMath;
    float ySubMath;
    float clipTime;
    float defaultNearClipPlane;

    void Start()
    {
        selectedChar = GameObject.FindGameObjectWithTag("Player");
        charAnim = (Animator)selectedChar.GetComponent(typeof(Animator));
        camPos = GameObject.Find("camPos");
        ziplineHash = Animator.StringToHash("Base Layer.Zipline");
        yAdd = new Vector3(0, 0, 0);
        ySub = new Vector3(0, 0, 0);
        defaultNearClipPlane = GetComponent<Camera>().nearClipPlane;
    }

    void Update()
    {
        clipTime = charAnim.GetCurrentAnimatorStateInfo(0).normalizedTime;
        currentClipHash = charAnim.GetCurrentAnimatorStateInfo(0).fullPathHash;
    }

    void ziplineAddMath()
    {
        // Grows at 2 per second and is clamped to 0.63. At 60 fps that is about 0.033 per frame,
        // so the full lift takes about 0.315 seconds.
        yAddMath += Time.deltaTime * 2;
        yAdd.y = Mathf.Clamp(yAddMath, 0, 0.63f);
    }

    void ziplineSubMath()
    {
        ySubMath += Time.deltaTime * 2;
        ySub.y = Mathf.Clamp(ySubMath, 0, 0.63f);
    }

    void LateUpdate()
    {
        if (currentClipHash == ziplineHash && clipTime < 0.91f)
        {
            ziplineAddMath();
            transform.position = camPos.transform.position + yAdd;
            transform.rotation = camPos.transform.rotation;
            GetComponent<Camera>().nearClipPlane = 0.4f;
        }
        else if (currentClipHash == ziplineHash && clipTime >= 0.91f)
        {
            ziplineSubMath();
            // ySub grows at the same rate, so once it reaches 0.63 it cancels yAdd and the camera
            // is back on camPos.
            transform.position = camPos.transform.position + yAdd - ySub;
            transform.rotation = camPos.transform.rotation;
            GetComponent<Camera>().nearClipPlane = 0.4f;
        }
        else
        {
            // Only the accumulators reset here. yAdd and ySub are rebuilt from zero before their
            // next use.
            yAddMath = 0;
            ySubMath = 0;
            transform.position = camPos.transform.position;
            transform.rotation = camPos.transform.rotation;
            GetComponent<Camera>().nearClipPlane = defaultNearClipPlane;
        }
    }
}
