// Stand-in for Unity's built-in components (physics bodies, colliders, joints, effectors, renderers,
// materials, Camera, Screen, Animator, AudioSource). They hold their values; nothing moves, draws,
// animates or plays by itself: the host does what a clip or the physics would. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum HumanBodyBones { Hips, LeftUpperLeg, RightUpperLeg, LeftLowerLeg, RightLowerLeg, LeftFoot, RightFoot, Spine, Chest, Neck, Head, LeftShoulder, RightShoulder, LeftUpperArm, RightUpperArm, LeftLowerArm, RightLowerArm, LeftHand, RightHand }
    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    public sealed class PhysicsMaterial2D : Object
    {
        public float bounciness;
        public PhysicsMaterial2D() { }
        public PhysicsMaterial2D(string name) { this.name = name; }
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public float gravityScale = 1f;
        public RigidbodyType2D bodyType;
        public RigidbodyConstraints2D constraints;
        public PhysicsMaterial2D sharedMaterial;
        // A force changes the velocity over one physics step; nothing moves the body itself.
        public void AddForce(Vector2 force) { velocity += force / mass * Time.fixedDeltaTime; }
        /// <summary>
        /// The position is ignored here, so no torque arises; Unity's AddForceAtPosition also turns
        /// the body when the point is off its centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector2 force, Vector2 position) { AddForce(force); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public RigidbodyConstraints constraints;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public PhysicsMaterial2D sharedMaterial;
    }
    public sealed class BoxCollider2D : Collider2D { }
    public sealed class CapsuleCollider2D : Collider2D { public Vector2 size = new Vector2(1f, 1f); }
    public sealed class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public sealed class PolygonCollider2D : Collider2D { }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class SphereCollider : Collider { }

    // What the host hands a script's OnCollisionEnter2D: the other object of the contact.
    public class Collision2D
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public class Joint : Component { public bool enableCollision; }
    public class CharacterJoint : Joint { public bool enableProjection; public float projectionAngle; }
    public class Joint2D : Behaviour { public Rigidbody2D connectedBody; }
    public class AnchoredJoint2D : Joint2D { }
    public sealed class HingeJoint2D : AnchoredJoint2D { }
    public sealed class DistanceJoint2D : AnchoredJoint2D { }
    public sealed class WheelJoint2D : AnchoredJoint2D { }
    public class Effector2D : Behaviour { }
    public sealed class AreaEffector2D : Effector2D { public float forceMagnitude; }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Color color = Color.white;
        public Material() { }
        public Material(string name) { this.name = name; }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] materialsValue;
        public Material material
        {
            // This stub hands back the renderer's first material itself, created once and named
            // after the object; Unity's Renderer.material instead gives the renderer its own copy
            // of a shared material on first use.
            get { return materials[0]; }
            set { materials[0] = value; }
        }
        public Material[] materials
        {
            get { return materialsValue ?? (materialsValue = new[] { new Material(gameObject.name) }); }
            set { materialsValue = value; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public sealed class SpriteRenderer : Renderer { public Color color = Color.white; }
    public sealed class LineRenderer : Renderer
    {
        readonly List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };
        public int positionCount
        {
            get { return positions.Count; }
            set { while (positions.Count < value) positions.Add(Vector3.zero); if (positions.Count > value) positions.RemoveRange(value, positions.Count - value); }
        }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        // The first enabled camera tagged MainCamera, as in Unity.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public sealed class Screen
    {
        // The host sets the size of the screen the game runs on.
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
        readonly Dictionary<AvatarIKGoal, float> ikWeights = new Dictionary<AvatarIKGoal, float>();
        public float speed = 1f;
        public bool applyRootMotion;
        // The state last asked for by Play; no clip plays.
        public string state { get; private set; }
        public readonly List<string> triggersSet = new List<string>();

        public void Play(string stateName) { state = stateName; }
        /// <summary>
        /// Nothing removes a name from triggersSet, so IsTriggerSet stays true once set; in Unity
        /// an animator transition consumes a trigger and clears it.
        /// </summary>
        public void SetTrigger(string name) { triggersSet.Add(name); }
        public bool IsTriggerSet(string name) { return triggersSet.Contains(name); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        /// <summary>
        /// IK goals and weights are only stored and no bone moves, whereas Unity applies them to
        /// the humanoid pose when they are set during OnAnimatorIK.
        /// </summary>
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { ikPositions[goal] = goalPosition; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { ikWeights[goal] = value; }

        // The bone is the descendant named after it.
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) { return FindDeep(transform, humanBoneId.ToString()); }
        static Transform FindDeep(Transform t, string name)
        {
            foreach (Transform child in t)
            {
                if (child.name == name) return child;
                Transform found = FindDeep(child, name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class AudioBehaviour : Behaviour { }
    public sealed class AudioSource : AudioBehaviour
    {
        public bool loop;
        public bool isPlaying { get; private set; }
        public int timesPlayed { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop even when loop is false; in Unity it turns false once a
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; timesPlayed++; }
        public void Stop() { isPlaying = false; }
    }
}
