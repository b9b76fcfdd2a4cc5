/*
 * Spins a rigidbody wheel about its local x axis with the arrow keys and passes its spin rate to a
 * motion-vector material.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour {

    public float acceleration;
    public Renderer motionVectorRenderer;

    Rigidbody m_Rigidbody;
    static class Uniforms
    {
        /// <summary>
        /// The property ID is looked up once and reused every frame instead of the string name.
        /// </summary>
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }
    void Start () {

        m_Rigidbody = GetComponent<Rigidbody>();
        // Dividing by this same 100 below maps full speed to 1; e.g. -50 rad/s gives 0.5, clamped
        // to 0.25.
        m_Rigidbody.maxAngularVelocity = 100f;

    }
	
	void Update () {

        if (Input.GetKey(KeyCode.UpArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f, 0f, 0f) * acceleration, ForceMode.Acceleration);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(1f, 0f, 0f) * acceleration, ForceMode.Acceleration);
        }

        float movAmount = -m_Rigidbody.angularVelocity.x / 100f;

        if(motionVectorRenderer)
        motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(movAmount, -0.25f, 0.25f));

    }
}
