/*
 * Boots the game, adds an UnlockConditionsChecker to a new object and steps five frames. It then
 * checks that the save service still reports the secret as locked, and that the checker holds
 * exactly one condition with the expected unlock key, required unlocks, description and a
 * 64-pixel-wide image.
 */
using Landfall.TABS;
using UnityEngine;
using UnlockableUnit;
using Xunit;

[Xunit.Collection("World")]
public class UnlockTests
{
    [Fact]
    public void The_secret_stays_locked_when_nothing_is_unlocked()
    {
        GameFixture.Boot();
        var checker = new GameObject("unlock checker").AddComponent<UnlockConditionsChecker>();
        Engine.Step(5);
        Assert.False(ServiceLocator.GetService<ISaveLoaderService>().HasUnlockedSecret("CLINT_EASTWOOD_TEST"));
        SecretUnlockCondition c = Assert.Single(checker.conditions.m_unlockConditions);
        Assert.Equal("CLINT_EASTWOOD_TEST", c.m_unlock);
        Assert.Equal(new[] { "CLINT_EASTWOOD_TEST" }, c.m_conditionUnlocks);
        Assert.Equal("Noone can rut out of his own story", c.m_unlockDescription);
        Assert.Equal(64, c.m_unlockImage.texture.width);
    }
}
