/*
 * Lists every open game message as a row cloned from a template. Update rebuilds the list when the
 * game's message tick is newer than the last one shown, or when the game raises its clearMessages
 * flag. It then lowers that flag, so a clear request causes one rebuild.
 */
#region

using UnityEngine;
using UnityEngine.UI;

#endregion

public class Pnl_messages : MonoBehaviour
{
    public GameObject base_row;
    public GameObject rows;
    private Game game;
    public int lastUpdateTick;

    // Start is called before the first frame update
    private void Start()
    {
        game = Game.gameGlobal;

        base_row.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        if (game.lastMessageUpdateTick > lastUpdateTick || game.clearMessages)
        {
            updateData();
            lastUpdateTick = game.lastMessageUpdateTick;
        }

        if (game.clearMessages)
        {
            game.clearMessages = false;
        }
    }

    public void updateData()
    {
        for (var i = rows.transform.childCount - 1; i >= 0; --i)
        {
            Destroy(rows.transform.GetChild(i).gameObject);
        }

        foreach (var message in game.messages)
        {
            // Closed messages get no row.
            if (message.closed == false)
            {
                var itemName = message.text;
                var newObj = Instantiate(base_row, transform.position, transform.rotation);
                newObj.SetActive(true);
                // The clone is parented after creation, so its local scale is reset to 1 to undo
                // any scaling SetParent introduced while keeping world scale.
                newObj.transform.SetParent(rows.transform);
                newObj.transform.localScale = new Vector3(1, 1, 1);
                newObj.transform.name = itemName;
                newObj.GetComponent<pnl_baserow_message>().message = message;
            }
        }
    }
}
