/*
 * Spawns customers on a timer counted in fixed steps. Update picks the interval range from the
 * game time stage and stretches it on days 5 and 6. FixedUpdate counts steps and, once past the
 * drawn interval, spawns a customer and draws a new interval. Each customer comes from a random
 * prefab under the walk holder at this spawner's position. It gets a weighted-chance type, random
 * tastes, speed and patience, the kiosk list, one destination other than this spot, and a random
 * mesh and material.
 */
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

public class spawner : MonoBehaviour
{
    [System.Serializable]
    public class spawnCustomer
    {
        public baseCustomer baseCustomer;
        public int chance;
        public int chanceCalc;
    }

    public GameObject[] customers;
    public int direction;
    public int count;
    public int interval;
    public float intervalMin;
    public float intervalMax;
    public gametime gametime;

    public GameObject[] pathes;
    public Transform[] destinations;

    private Game game;
    private Company company;

    public spawnCustomer[] spawnCustomers;
    public GameObject waypointHolder;
    
    public Mesh[] meshes;
    public Material[] materials;

    public float weekendKoeff;

    private void Start()
    {
        game = Game.gameGlobal;
        company = game.company;
        gametime = game.gametime;
        // The first interval is drawn from the range set in the inspector, before Update has
        // applied a stage.
        interval = (int) Random.Range(intervalMin, intervalMax);
    }

    private void Spawn()
    {
        int customerSelection = Random.Range(0, customers.Length);
        GameObject customer = Instantiate(
            customers[customerSelection],
            GameObject.Find("NPC/walk").transform);
        customer.transform.position = transform.position;
        Customer cust = customer.GetComponent<Customer>();
        int chanceStart = 0;
        // Turns the chances into running totals; for example, 50, 30 and 20 become 50, 80 and 100.
        foreach (spawnCustomer spawnCus in spawnCustomers)
        {
            spawnCus.chanceCalc = chanceStart + spawnCus.chance;
            chanceStart = spawnCus.chanceCalc;
        }

        // An int draw from 1 to 99 selects the entry whose band (previous total, own total]
        // contains it. For example, 65 falls in (50, 80], the second type; a draw above the last
        // total sets no type.
        int random = Random.Range(1, 100);
        int chancePrevious = 0;
        for (int i = 0; i <= spawnCustomers.Length - 1; i++)
        {
            if (random > chancePrevious && random <= spawnCustomers[i].chanceCalc)
            {
                cust.SetType(spawnCustomers[i].baseCustomer);
            }

            chancePrevious = spawnCustomers[i].chanceCalc;
        }

        cust.allRecipes = game.baseRecipes;

        cust.coffee.maxPrice = Random.Range(1000, 2000);

        // Truncation leaves a whole-number wait time from 15000 to 30000.
        cust.maxWaitTime = (int) Random.Range(15000.01f, 30000.99f);

        cust.coffee.favoriteRecipes = new baseRecipe[3];
        cust.coffee.favoriteRecipes[0] = cust.allRecipes[Random.Range(0, cust.allRecipes.Length)];
        cust.coffee.favoriteRecipes[1] = cust.allRecipes[Random.Range(0, cust.allRecipes.Length)];
        cust.coffee.favoriteRecipes[2] = cust.allRecipes[Random.Range(0, cust.allRecipes.Length)];

        cust.speed = Random.Range(60, 80);
        // Desire lands between 50 and 150.
        cust.coffee.coffeeDesire = (int) (Random.Range(0f, 100f) + 50f);

        foreach (Kiosk kiosk in game.allKiosks)
        {
            cust.kiosksAtLocation.Add(new Customer.KioskAtLocation(kiosk));
        }

        int pathSelection = Random.Range(0, destinations.Length);
        // Redraws until the destination is not at this spawner's own position.
        while (destinations[pathSelection].transform.position == gameObject.transform.position)
        {
            pathSelection = Random.Range(0, destinations.Length);
        }

        CustomerMove moveS = cust.GetComponent<CustomerMove>();
        moveS.waypoints = new List<CustomerMove.Waypoint>();
            
        CustomerMove.Waypoint waypoint = new CustomerMove.Waypoint();
        waypoint.position = destinations[pathSelection].position;
        moveS.waypoints.Add(waypoint);
        moveS.StartMove();
        moveS.ChangeSpeed(cust.speed);
        
        
        pathSelection = Random.Range(0, meshes.Length);
        // Using the same index for model and shadow keeps their meshes matched; the material is
        // set on the model only.
        cust.model3d.GetComponent<SkinnedMeshRenderer>().sharedMesh = meshes[pathSelection];
        cust.modelShadow.GetComponent<SkinnedMeshRenderer>().sharedMesh = meshes[pathSelection];
        pathSelection = Random.Range(0, materials.Length);
        cust.model3d.GetComponent<SkinnedMeshRenderer>().material = materials[pathSelection];

        game.customers.Add(cust);
    }

    Color HexToColor(string hex)
    {
        // Reads six hex digits as RR, GG and BB with full alpha; for example, "FF8000" gives (255,
        // 128, 0, 255). Shorter input makes Substring throw.
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(r, g, b, 255);
    }


    private void FixedUpdate()
    {
        count++;
        // With the default 0.02 s fixed step, an interval of 1100 steps is about 22 seconds.
        if (count > interval)
        {
            count = 0;
            // A new range set by Update applies only from this draw on, after the next spawn.
            interval = (int) Random.Range(intervalMin, intervalMax);
            Spawn();
        }
    }

   private void Update()
    {
        if (gametime.stage == "Early morning")
        {
            intervalMin = 1700;
            intervalMax = 1900;
        }
        if(gametime.stage == "Begin workday")
        {
            intervalMin = 1100;
            intervalMax = 1200;
        }

        if(gametime.stage == "Workday")
        {
            intervalMin = 1300;
            intervalMax = 1400;
        }

        if(gametime.stage == "Lunch")
        {
            intervalMin = 1500;
            intervalMax = 1600;
        }

        if(gametime.stage == "Workday")
        {
            intervalMin = 1300;
            intervalMax = 1400;
        }

        if(gametime.stage == "End workday")
        {
            intervalMin = 1300;
            intervalMax = 1400;
        }

        if(gametime.stage == "Supper")
        {
            intervalMin = 1300;
            intervalMax = 1400;
        }

        if(gametime.stage == "Evening")
        {
            intervalMin = 1300;
            intervalMax = 1400;
        }

        if(gametime.stage == "Night")
        {
            intervalMin = 1300;
            intervalMax = 1400;
        }

        // Days 5 and 6 multiply both bounds by weekendKoeff after the stage values are set.
        if(gametime.day == 5 || gametime.day == 6)
        {
            intervalMin *= weekendKoeff;
            intervalMax *= weekendKoeff;
        }
    }
}
