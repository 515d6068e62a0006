using AddonExpansionary;
using UnityEngine;
using Xunit;

[Xunit.Collection("World")]
public class UnitTests
{
    [Fact]
    public void AngeryEye_turns_both_eyes_by_its_parent_name()
    {
        GameObject Eyes(string parentName)
        {
            var parent = new GameObject(parentName);
            var head = new GameObject("eyes"); head.transform.SetParent(parent.transform);
            for (int i = 0; i < 2; i++) { var e = new GameObject("eye" + i); e.transform.SetParent(head.transform); e.AddComponent<MeshRenderer>(); }
            head.AddComponent<AngeryEye>();
            return head;
        }
        var one = Eyes("1");
        var other = Eyes("2");
        Engine.Step();
        Assert.Equal(105f, one.transform.GetChild(0).localEulerAngles.y, 3);
        Assert.Equal(105f, one.transform.GetChild(1).localEulerAngles.y, 3);
        Assert.Equal(75f, other.transform.GetChild(1).localEulerAngles.y, 3);
    }
}
