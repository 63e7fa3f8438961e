using UnityEngine.Rendering;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// An attribute that names a property and carries a dirty flag.
    /// </summary>
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the property.
        /// </summary>
        public readonly string name;

        /// <summary>
        /// Is the property dirty?
        /// </summary>
        public bool dirty;

        /// <summary>
        /// Creates a new <see cref="GetSetAttribute"/> instance.
        /// </summary>
        /// <param name="name">The name of the property</param>
        public GetSetAttribute(string name)
        {
            // dirty is not set here. It starts false and is left for callers to change.
            this.name = name;
        }
    }
}
