using UnityEngine;
using Xunit;

public class DragTests : Scene
{
    [Fact]
    public void DrapItemDraggedAndReleasedGoesBack()
    {
        DrapItem item = Make<DrapItem>("item", 1, 1, 1);
        item.typeAction = DrapItem.TypeAction.Drap;
        item.positionDefaultToUse = new Vector3(1, 1, 0);
        Host.Frame();
        Mouse(1, 1, true);
        Mouse(3, 2, true);
        Assert.Equal(new Vector3(3, 2, 0), item.transform.position);
        Mouse(3, 2, false);
        Assert.Equal(new Vector3(1, 1, 0), item.transform.position);
    }
}
