using System;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
    /// <summary>Set a custom object factory at the very beginning of the game.</summary>
    public class ComponentFactoryStarterBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Setup the factory classes inside Awake.
        /// This is triggered before the Start methods run on any of the active components.
        /// </summary>
        private void Awake()
        {
            // Only methods declared on this class are scanned, private and public instance ones;
            // inherited methods are skipped.
            var methods = GetType().GetMethods(System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly).ToList();
            methods.AddRange(GetType().GetMethods(System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly));
            foreach (var method in methods)
            {
                var allAttributes = method.GetCustomAttributes(true);
                // A method carrying FactorySetter more than once runs once per attribute.
                foreach (var attribute in allAttributes)
                {
                    if (attribute is FactorySetter)
                    {
                        // A marked method must take no parameters and return void, or
                        // CreateDelegate throws and Awake stops.
                        var action = Delegate.CreateDelegate(typeof(Action), this, method) as Action;
                        if (action != null)
                            action.Invoke();
                    }
                }
            }
        }

        /// <summary>Set the component factory</summary>
        [FactorySetter]
        private void SetBehaviourComponentFactory()
        {
            Debug.Log("Setting BehaviourComponentFactory");
            BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
        }
    }
}
