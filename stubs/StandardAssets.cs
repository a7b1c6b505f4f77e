// Stand-ins for outside code that the scripts call (Unity's Standard Assets characters and the
// particle pack's fire), written from their callers in src/: plain, not the originals.
using System;
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>While enabled, W walks its object forward, faster with Left Shift.</summary>
    public class FirstPersonController : MonoBehaviour
    {
        public float walkSpeed = 4, runSpeed = 8;

        void Update()
        {
            if (!Input.GetKey(KeyCode.W)) return;
            var ahead = new Vector3(transform.forward.x, 0, transform.forward.z).normalized;
            transform.position += ahead * (Input.GetKey(KeyCode.LeftShift) ? runSpeed : walkSpeed) * Time.deltaTime;
        }
    }
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour
    {
        public float m_MoveSpeedMultiplier = 1, m_AnimSpeedMultiplier = 1;

        /// <summary>Turns its object to face move and moves it by move times the speed multiplier.</summary>
        public void Move(Vector3 move, bool crouch, bool jump)
        {
            if (move.magnitude > 0) transform.eulerAngles = new Vector3(0, MathF.Atan2(move.x, move.z) * 180 / MathF.PI, 0);
            transform.position += move * m_MoveSpeedMultiplier * Time.deltaTime;
        }
    }
}

public class ExtinguishableFire : MonoBehaviour
{
    /// <summary>Puts the fire out: its object is no longer active.</summary>
    public void Extinguish() => gameObject.SetActive(false);
}
