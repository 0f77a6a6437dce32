using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    static GameObject Button(string Name, string Tag)
    {
        GameObject O = new GameObject(Name);
        O.tag = Tag;
        O.AddComponent<MeshRenderer>();
        new GameObject(Name + "1").transform.parent = O.transform;
        O.AddComponent<Button>().NewMenu = new GameObject[0];
        return O;
    }

    [Fact]
    public void HoveredAndClickedButtonHidesItsGroupAndShowsTheNext()
    {
        GameObject NewGame = null, DefendPoint = null;
        Engine.Scenes["Test"] = () =>
        {
            new GameObject("Prefences1").AddComponent<Prefences>();
            NewGame = Button("NewGame", "MenuList1");
            DefendPoint = Button("DefendPoint", "NewGame");
        };
        Engine.Start("Test");
        for (int I = 0; I < 10; I++)
            Engine.Frame();
        Assert.False(DefendPoint.active);
        Engine.Hover = NewGame;
        Engine.Frame();
        Engine.Frame();
        Assert.True(NewGame.transform.Find("NewGame1").gameObject.active);
        Engine.Press("mouse 0");
        Engine.Frame();
        Assert.True(DefendPoint.active);
        Assert.False(NewGame.active);
    }
}
