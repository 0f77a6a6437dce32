// Stand-in for Unity's Transform (not Unity's code): a hierarchy on the x-z plane, turning about y.
// Moving or turning a parent carries its children.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform Parent;
        internal readonly List<Transform> Children = new List<Transform>();
        internal Vector3 Local;
        internal float Yaw;

        float WorldYaw
        {
            get { return Parent == null ? Yaw : Parent.WorldYaw + Yaw; }
        }

        public Vector3 position
        {
            get { return Parent == null ? Local : Parent.position + Turn(Parent.WorldYaw, Local); }
            set { Local = Parent == null ? value : Turn(-Parent.WorldYaw, value - Parent.position); }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Yaw(WorldYaw); }
            set { Yaw = value.Degrees() - (Parent == null ? 0 : Parent.WorldYaw); }
        }

        public Vector3 localEulerAngles
        {
            get { return new Vector3(0, (Yaw % 360 + 360) % 360, 0); }
            set { Yaw = value.y; }
        }

        /// <summary>
        /// Keeps the world place, as Unity does; an object put under a prefab becomes part of it.
        /// </summary>
        public Transform parent
        {
            get { return Parent; }
            set
            {
                Vector3 At = position;
                float Turned = WorldYaw;
                if (Parent != null)
                    Parent.Children.Remove(this);
                Parent = value;
                if (value != null)
                {
                    value.Children.Add(this);
                    if (value.Owner.Prefab)
                        Engine.Unlist(Owner);
                }
                position = At;
                Yaw = Turned - (value == null ? 0 : value.WorldYaw);
            }
        }

        /// <summary>
        /// "name" is a child of this transform; "/name" is a root object of the scene.
        /// </summary>
        public Transform Find(string name)
        {
            if (name.StartsWith("/"))
            {
                foreach (GameObject O in Engine.Objects)
                    if (O.transform.Parent == null && !O.Destroyed && O.name == name.Substring(1))
                        return O.transform;
                return null;
            }
            foreach (Transform C in Children)
                if (C.name == name)
                    return C;
            return null;
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return Turn(WorldYaw, direction);
        }

        public void LookAt(Transform target)
        {
            Vector3 To = target.position - position;
            if (To.x != 0 || To.z != 0)
                rotation = Quaternion.Yaw((float)(Math.Atan2(To.x, To.z) * 180 / Math.PI));
        }

        static Vector3 Turn(float Degrees, Vector3 V)
        {
            double R = Degrees * Math.PI / 180, C = Math.Cos(R), S = Math.Sin(R);
            return new Vector3((float)(V.x * C + V.z * S), V.y, (float)(V.z * C - V.x * S));
        }
    }
}
