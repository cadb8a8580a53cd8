/*
 * Contract for objects that rebuild on demand and report using a sprite collection.
 */
using UnityEngine;
namespace tk2dRuntime
{
    public interface ISpriteCollectionForceBuild
    {
        void ForceBuild();
        bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
    }
}
