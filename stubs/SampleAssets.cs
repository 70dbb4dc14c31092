// Stand-ins for the pieces of Unity's sample scripts that the game uses and lacks (UnitySampleAssets
// CrossPlatformInput, Vehicles.Aeroplane and _2D). Not their code: the plane is flown by the host moving it.
using System;
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);

        public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
    }

    public class ButtonHandler : MonoBehaviour
    {
        /// <summary>Releases the named virtual button.</summary>
        public void SetUpState(string name)
        {
            Host.pressed.Remove(name);
            Host.Print("button released: " + name);
        }
    }
}

namespace UnitySampleAssets.Vehicles.Aeroplane
{
    public class AeroplaneController : MonoBehaviour
    {
        Vector3 last;
        public bool isTakeOff;

        /// <summary>The plane's motion along its forward axis per second, never below 0.</summary>
        public float ForwardSpeed { get; private set; }

        /// <summary>The height above the ground plane y = 0.</summary>
        public float Altitude { get; private set; }

        void Start() => last = transform.position;

        void Update()
        {
            var now = transform.position;
            if (Time.deltaTime > 0) ForwardSpeed = Math.Max(0, Vector3.Dot(now - last, transform.forward) / Time.deltaTime);
            last = now;
            Altitude = now.y;
            if (Altitude > 1) isTakeOff = true;
        }
    }
}

namespace UnitySampleAssets._2D
{
    public class PlatformerCharacter2D : MonoBehaviour
    {
        public float maxSpeed = 10;
        public float jumpHeight = 2;

        /// <summary>Moves along x at move times maxSpeed per second, a third of that crouching; a jump lifts it.</summary>
        public void Move(float move, bool crouch, bool jump)
        {
            var p = transform.position;
            p.x += (crouch ? move / 3 : move) * maxSpeed * Time.deltaTime;
            if (jump) p.y += jumpHeight;
            transform.position = p;
        }
    }
}
