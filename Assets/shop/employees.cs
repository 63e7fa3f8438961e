/*
 * Runs the shop's market of job applicants. Start raises id to the highest id among the company's
 * workers and generates five random applicants; NextDay adds one when fewer than three remain.
 * Each applicant is a copy of the row template, placed first under this object. It gets a random
 * level, experience, salary, skill level-ups, brewing history, id and name, after which the offer
 * array and shop panel are refreshed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

namespace shop
{
    public class employees : MonoBehaviour
    {
        public Worker[] employeeOffers;
        public pnl_shop_employee pnl_shop;
        public Workers workers;

        public Company company;
        public int id;

        public GameObject base_row;

        public List<string> names;
        private Game game;

        private void Start()
        {
            // game must be set before GenerateNewRandom, which reads its level caps and recipes.
            game = Game.gameGlobal;
            foreach (Worker worker in company.workers.all)
            {
                if (worker.id > id)
                {
                    id = worker.id;
                }
            }

            GenerateNewRandom();
            GenerateNewRandom();
            GenerateNewRandom();
            GenerateNewRandom();
            GenerateNewRandom();
            updateArray();
            pnl_shop.updateData();
        }

        public void NextDay()
        {
            if (employeeOffers.Length < 3)
            {
                GenerateNewRandom();
            }
        }

        public void removeOffer(Worker employee)
        {
            if (employee.gameObject.transform.parent == transform)
            {
                // An offer still under this object is destroyed at once so updateArray stops
                // counting it; otherwise the worker list is refreshed.
                DestroyImmediate(employee.gameObject);
            }
            else
            {
                workers.update();
            }

            updateArray();
            updatePanels();
        }

        public void updateArray()
        {
            int i;
            for (i = 0; i < employeeOffers.Length; i++)
            {
                employeeOffers[i] = null;
            }

            int childs = transform.childCount;
            employeeOffers = new Worker[childs];
            for (i = 0; i < childs; i++)
            {
                employeeOffers[i] = transform.GetChild(i).GetComponent<Worker>();
            }
        }

        private void updatePanels()
        {
            pnl_shop.updateData();
        }

        public void GenerateNewRandom()
        {
            GameObject row = Instantiate(base_row, transform.position, transform.rotation);
            row.SetActive(true);
            row.transform.SetParent(transform);
            // Placed as first sibling, so the newest applicant is index 0 in employeeOffers.
            row.transform.SetAsFirstSibling();
            row.transform.localScale = new Vector3(1, 1, 1);
            Worker worker = row.GetComponent<Worker>();
            // Level ranges from 1 to 4; exp lies within that level, below levelCap[level].
            worker.level = Random.Range(1, 5);
            worker.exp = Random.Range(game.levelCap[worker.level - 1], game.levelCap[worker.level]);
            // Salary runs from 400 to 1200; for example, level 3 with a draw of 2 gives 200 + 600
            // + 200 = 1000.
            worker.Salary = 200 + worker.level * 200 + 100 * Random.Range(0, 3);

            int i;
            // One random skill level-up per worker level, granted and spent at once.
            for (i = 1; i <= worker.level; i++)
            {
                worker.lvlUps++;
                // Random.Range with ints excludes the upper bound, so this picks 1, 2 or 3.
                switch (Random.Range(1, 4))
                {
                    case 1:
                        worker.lvlUpBarista();
                        break;
                    case 2:
                        worker.lvlUpManager();
                        break;
                    case 3:
                        worker.lvlUpEmpathy();
                        break;
                }
            }

            int exp = worker.exp;
            List<baseRecipe> possibleRecipes =
                new List<baseRecipe>(game.baseRecipes).FindAll(x => x.minBaristaLvl <= worker.BaristaLvl);
            while (exp > 0)
            {
                baseRecipe recipeToExp = possibleRecipes[Random.Range(0, possibleRecipes.Count)];
                // Experience is spent at brewTime / 10 per drawn brew; for example, 120 exp with
                // brewTime 50 recipes gives 24 brews.
                exp -= recipeToExp.brewTime / 10;
                // The copied list holds the worker's own recipe objects, so the increment lands on
                // them.
                new List<Worker.WorkerRecipe>(worker.recipes).Find(x => x.baseRecipe == recipeToExp).brewed++;
            }

            id++;
            // The pre-increment keeps ids rising past every existing id found in Start.
            worker.id = id;

            worker.name = names[Random.Range(0, names.Count)];
            worker.fullname = worker.name;

            updateArray();
            pnl_shop.updateData();
        }
    }
}
