/*
 * Moves the listed behaviours onto a spawned object. For each one it adds a component of the same
 * type there, copies the members by reflection and destroys the original. The copy walks from the
 * concrete type up through its base types while they are declared in this assembly, so members of
 * engine or library base classes are not copied.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class RecreateBehavioursInitializer:MonoBehaviour,IInitializer
    {

        public MonoBehaviour[] behaviours;
        public int InitializeOrder { get; set; }
        public void Initialize(GameObject spawnedObject)
        {
            // Each original is destroyed right after its copy is made, so after one call the
            // behaviours array holds destroyed references.
            foreach (var monoBehaviour in behaviours)
            {
                var bType = monoBehaviour.GetType();
                var recreated = spawnedObject.AddComponent(bType);
                CopyTo(recreated, monoBehaviour);
                DestroyImmediate(monoBehaviour);
            }
        }

        private Component CopyTo(Component comp, Component other)
        {
            Type type = comp.GetType();
            if (type != other.GetType()) return null;
            // DeclaredOnly makes each loop pass read only the current type's own members, and the
            // walk up the base types supplies the inherited ones.
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Default | BindingFlags.DeclaredOnly;
            for (; type.Assembly == typeof(RecreateBehavioursInitializer).Assembly; type = type.BaseType)
            {
                PropertyInfo[] pinfos = type.GetProperties(flags);
                foreach (var pinfo in pinfos)
                {
                    if (pinfo.CanWrite)
                    {
                        // An exception from a property getter or setter is swallowed and that
                        // property is skipped; field copies have no such guard.
                        try
                        {
                            pinfo.SetValue(comp, pinfo.GetValue(other, null), null);
                        }
                        catch
                        {
                        }
                    }
                }
                FieldInfo[] finfos = type.GetFields(flags);
                foreach (var finfo in finfos)
                {
                    // Reference-typed fields are copied as references, so the copy shares those
                    // objects with the original.
                    finfo.SetValue(comp, finfo.GetValue(other));
                }
            }
            return comp;
        }
    }
}
