// Stand-in for cakeslice.Outline (the "Outline Effect" asset): a component holding the outline
// colour index; `enabled` comes from Behaviour. Nothing is drawn.
using UnityEngine;

namespace cakeslice
{
    public class Outline : MonoBehaviour
    {
        public int color;
    }
}
