// Stand-ins for the asset packages (SWS splineMove, DOTween, Invector, Standard Assets): only what the
// scripts read. splineMove follows no path; it keeps whether its tween plays.
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        internal bool playing;
        public bool IsPlaying() => playing;
    }
}

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        /// <summary>Starts the movement when the scene starts, as the inspector option does.</summary>
        public bool onStart;
        public DG.Tweening.Tween tween;

        void Start()
        {
            if (onStart) StartMove();
        }

        public void StartMove() => tween = new DG.Tweening.Tween { playing = true };
        public void Pause(float seconds) => tween.playing = false;
        public void Resume() => tween.playing = true;
    }
}

namespace Invector
{
    public class v_AIController : MonoBehaviour
    {
        public float currentHealth = 100;
    }
}

public class vMeleeAttackObject : MonoBehaviour
{
    public bool canApplyDamage;
    public void SetActiveDamage(bool value) => canApplyDamage = value;
}

/// <summary>Turns its object every frame while enabled.</summary>
public class AutoMoveAndRotate : MonoBehaviour
{
    public Vector3 rotateDegreesPerSecond;

    void Update() => transform.Rotate(rotateDegreesPerSecond * Time.deltaTime);
}
