using System.Collections.Generic;
using UnityEngine;

namespace Base
{
    /// <summary>
    /// Equipment entry holding upgrade objects keyed by id.
    /// </summary>
    public class equipment : MonoBehaviour
    {
        public enum types
        {
            coffeemachine,
            freezer
        }

        public types type;
        public int price;
        public int productivity;

        /// <summary>
        /// Key is the id of the upgrade or effect, so it can be removed later.
        /// </summary>
        private Dictionary<int, GameObject> upgrades = new Dictionary<int, GameObject>(); //ключ - id улучшения или эффекта, чтобы можно было удалить
        public string name;
        public int id;

        public void AddUpgrade(int i, GameObject upgrade)
        {
            // Dictionary.Add throws if the id is already present.
            this.upgrades.Add(i, upgrade);
        }

        public void RemoveUpgrade(int i)
        {
            // Removing an absent id does nothing.
            this.upgrades.Remove(i);
        }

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
