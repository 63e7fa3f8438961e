using UnityEngine.Rendering;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// An attribute used to group trackball controls.
    /// </summary>
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
        /// <summary>
        /// Creates a new <see cref="TrackballGroupAttribute"/> instance.
        /// </summary>
        public TrackballGroupAttribute()
        {}
    }
}
