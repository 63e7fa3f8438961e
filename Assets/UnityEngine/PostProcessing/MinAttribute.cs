using UnityEngine.Rendering;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// An attribute used to set the minimum value of a field.
    /// </summary>
    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// The minimum value.
        /// </summary>
        public readonly float min;

        /// <summary>
        /// Creates a new <see cref="MinAttribute"/> instance.
        /// </summary>
        /// <param name="min">The minimum value</param>
        public MinAttribute(float min)
        {
            // Only the bound is stored. Enforcing it is left to whatever reads the attribute.
            this.min = min;
        }
    }
}
