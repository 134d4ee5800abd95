// Stand-in of the game server's API (namespaces Life.InventorySystem and TMPro), written from what
// the plugins call: an item and the two input widgets of the admin panel.
namespace Life.InventorySystem
{
    public class Item { }
}

namespace TMPro
{
    public class TMP_Dropdown
    {
        public int value;
    }

    public class TMP_InputField
    {
        public string text;
    }
}
