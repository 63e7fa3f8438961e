using UnityEngine.Rendering;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// An attribute used to display a field with a trackball control.
    /// </summary>
    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the method the trackball should use to modify the value.
        /// </summary>
        public readonly string method;

        /// <summary>
        /// Creates a new <see cref="TrackballAttribute"/> instance.
        /// </summary>
        /// <param name="method">The name of the method the trackball should use to modify the value</param>
        public TrackballAttribute(string method)
        {
            // Only the method name is stored. It is expected to be resolved by name elsewhere.
            this.method = method;
        }
    }
}
