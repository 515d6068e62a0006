/*
 * Builds a single secret-unlock condition at Start and checks it every frame against the save
 * service. While its unlock key is still locked, Update collects those of its prerequisite keys
 * that are already unlocked and passes that list to CheckUnlockCondition.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnlockableUnit
{
    public class UnlockConditionsChecker : MonoBehaviour
    {
        public SecretUnlockConditions conditions;

        public void Start()
        {
            SecretUnlockCondition secretUnlockCondition = default(SecretUnlockCondition);
            // The prerequisite list holds the same key as the unlock itself.
            secretUnlockCondition.m_conditionUnlocks = new string[1] { "CLINT_EASTWOOD_TEST" };
            secretUnlockCondition.m_unlock = "CLINT_EASTWOOD_TEST";
            secretUnlockCondition.m_unlockDescription = "Noone can rut out of his own story";
            // The unlock image is loaded from an image file through
            // UManager.CustomSprite.Image2Sprite.
            secretUnlockCondition.m_unlockImage = Expansionary.UManager.CustomSprite.Image2Sprite("trold.png");
            SecretUnlockCondition item = secretUnlockCondition;
            conditions = new SecretUnlockConditions { m_unlockConditions = new SecretUnlockCondition[1] { item } };
        }

        public void Update()
        {
            // Relies on Start having filled conditions first.
            SecretUnlockCondition[] unlockConditions = conditions.m_unlockConditions;
            foreach (SecretUnlockCondition secretUnlockCondition in unlockConditions)
            {
                if (!ServiceLocator.GetService<ISaveLoaderService>().HasUnlockedSecret(secretUnlockCondition.m_unlock))
                {
                    // Each condition gets a fresh list holding only prerequisites already
                    // unlocked, and an empty list is still passed on.
                    List<string> list = new List<string>();
                    string[] conditionUlocks = secretUnlockCondition.m_conditionUnlocks;
                    foreach (string text in conditionUlocks)
                    {
                        if (ServiceLocator.GetService<ISaveLoaderService>().HasUnlockedSecret(text))
                        {
                            list.Add(text);
                        }
                    }
                    conditions.CheckUnlockCondition(list);
                }
            }
        }
    }
}
