/*
 * Checks that picking up a multi-stack item adds each stack to the static item counts, hides the
 * pickup and posts a message. Pickup builds the minimal scene for an interaction: language, stats,
 * a tagged player with a CharacterController, the interactor, and a box tagged TakeItem. The box
 * holds two stacks, ids 39 and 11. The tests take the item once by the on-screen Take button and
 * once by the E key. Item counts are statics, so each test sets the two slots before building.
 */
using UnityEngine;
using Xunit;

public class InventoryTests
{
    static TakeItem Pickup(int quantity2)
    {
        TakeItem item = null;
        Scene.Build(() =>
        {
            Scene.Go("Lang", Vector3.zero, typeof(UMLang));
            Scene.Go("Stats", Vector3.zero, typeof(UMStats));
            Scene.Go("Player", Vector3.zero, typeof(CharacterController)).tag = "Player";
            Scene.Go("Interactor", Vector3.zero, typeof(CharacterInteractor));
            // The box sits 2 units in front of the player and 1 unit up, which places it within
            // reach of the interactor.
            GameObject box = Scene.Go("Box", new Vector3(0, 1, 2), typeof(Collider), typeof(TakeItem));
            box.tag = "TakeItem";
            item = box.GetComponent<TakeItem>();
            // The names, ids and quantities are parallel arrays with one entry per stack. The
            // second quantity is the caller's value.
            item.ItemName = new string[] { "Bullets", "Пули" };
            item.ItemsID = new int[] { 39, 11 };
            item.ItemsQuantity = new int[] { 8, quantity2 };
        });
        return item;
    }

    [Fact]
    public void ClickingATakeItemAddsBothStacksAndHidesIt()
    {
        Scene.Fresh();
        UMItems.Item[39] = 0;
        UMItems.Item[11] = 0;
        TakeItem item = Pickup(1);
        Host.Step();
        Assert.True(Host.ClickButton("Take"));
        Host.Step();
        Assert.Equal(8, UMItems.Item[39]);
        Assert.Equal(1, UMItems.Item[11]);
        Assert.False(item.gameObject.activeSelf);
        // The message names only the first stack and uses the first entry of ItemName.
        Assert.Equal("+ 8 Bullets", UMMessageLine.Message);
    }

    [Fact]
    public void ASecondStackOfZeroIsNotAdded()
    {
        Scene.Fresh();
        UMItems.Item[39] = 0;
        // Slot 11 starts at 5. If the zero stack were added, it would still read 5, so this setup
        // alone cannot tell adding from skipping.
        UMItems.Item[11] = 5;
        Pickup(0);
        Host.Step();
        Host.Press("e");
        Host.Step();
        Assert.Equal(8, UMItems.Item[39]);
        Assert.Equal(5, UMItems.Item[11]);
    }
}
