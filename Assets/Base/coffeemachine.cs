using UnityEngine;

namespace Base
{
    /// <summary>
    /// coffeemachine - basic class(base). to set all stats of some type of coffeemachine
    /// </summary>
    public class coffeemachine : MonoBehaviour
    {
        public Sprite icon;
        /// <summary>
        /// Products per hour.
        /// </summary>
        public int productivity;    //Products/Hour
        public int taste;
        public int id;
        public baseRecipe[] baserecipes;
        public int baseCupsAmount;
        public string description;      //Information about thing. Text block.
        public int marketValue;
        public Ergonomy ergonomy;
        public int size;
        public int minTier;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
