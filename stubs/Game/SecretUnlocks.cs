// Stand-in for the game's secret unlocks: a condition names the secret it unlocks and the
// secrets it requires; checking a list of unlocked secrets unlocks it in the save when all are there.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial struct SecretUnlockCondition
{
    public string[] m_conditionUnlocks;
    public string m_unlock;
    public string m_unlockDescription;
    public Sprite m_unlockImage;
}

public partial class SecretUnlockConditions
{
    public SecretUnlockCondition[] m_unlockConditions = new SecretUnlockCondition[0];

    /// <summary>Unlocks, in the save, each condition's secret whose required secrets are all in the list.</summary>
    public void CheckUnlockCondition(List<string> unlockedSecrets)
    {
        ISaveLoaderService save = ServiceLocator.GetService<ISaveLoaderService>();
        foreach (SecretUnlockCondition c in m_unlockConditions)
            if (c.m_conditionUnlocks.All(unlockedSecrets.Contains) && !save.HasUnlockedSecret(c.m_unlock))
                save.UnlockSecret(c.m_unlock);
    }
}
