/*
 * Tests small helpers without any scene. BodyMember switches its attack object's damage, vToList
 * and vToArray convert both ways, and MaterialFactory caches one material per shader.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class HelperTests : GameTest
{
    [Fact]
    public void BodyMemberSwitchesItsAttackDamage()
    {
        BodyMember member = new BodyMember { attackObject = new GameObject("Fist").AddComponent<vMeleeAttackObject>() };
        member.SetActiveDamage(true);
        Assert.True(member.attackObject.canApplyDamage);
        member.SetActiveDamage(false);
        Assert.False(member.attackObject.canApplyDamage);
    }

    [Fact]
    public void MeleeHelperConvertsBothWaysAndNullGivesEmpty()
    {
        Assert.Equal(new List<int> { 1, 2 }, new[] { 1, 2 }.vToList());
        Assert.Equal(new[] { 3, 4 }, new List<int> { 3, 4 }.vToArray());
        // Null and empty sources give empty collections instead of throwing.
        Assert.Empty(((int[])null).vToList());
        Assert.Empty(((List<int>)null).vToArray());
        Assert.Empty(new int[0].vToList());
    }

    [Fact]
    public void MaterialFactoryKeepsOneMaterialPerShaderUntilDisposed()
    {
        MaterialFactory factory = new MaterialFactory();
        Material color = factory.Get("Unlit/Color");
        Assert.Same(color, factory.Get("Unlit/Color"));
        Assert.Equal("PostFX - Color", color.name);
        Assert.Equal(HideFlags.DontSave, color.hideFlags);
        Assert.Equal("PostFX - Standard", factory.Get("Standard").name);
        // A shader name that Shader.Find does not know gives ArgumentException.
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));

        factory.Dispose();
        // After Dispose the cached material has been destroyed, so it tests false, and the next
        // Get builds a new one.
        Assert.False(color);
        Assert.NotSame(color, factory.Get("Unlit/Color"));
    }
}
