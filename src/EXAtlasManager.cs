/*
 * Caches SpriteAtlas assets loaded from Resources, keyed by the atlas asset name rather than the
 * path passed in, and looks up sprites in them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.U2D;
using SunX;

public class EXAtlasManager : SXSingleton<EXAtlasManager>
{
    private Dictionary<string, SpriteAtlas> m_Atlas = new Dictionary<string, SpriteAtlas>();

    /// <summary>
    /// 载入图集
    /// </summary>
    /// <param name="atlasfile"></param>
    public void LoadAtlas(string atlasfile)
    {
        SpriteAtlas atlas = Resources.Load<SpriteAtlas>(atlasfile);
        if (atlas)
        {
            // The key is atlas.name, not atlasfile; Dictionary.Add throws if an atlas with the
            // same name is already loaded.
            m_Atlas.Add(atlas.name, atlas);
        }
    }
    /// <summary>
    /// 卸载
    /// </summary>
    /// <param name="atlasfile"></param>
    private void RemoveAtlas(string atlasfile)
    {
        SpriteAtlas atlas = Resources.Load<SpriteAtlas>(atlasfile);
        if (atlas)
        {
            m_Atlas.Remove(atlas.name);
        }
    }

    /// <summary>
    /// 共享图集内的小图 
    /// </summary>
    /// <param name="spName"></param>
    /// <returns></returns>
    public Sprite GetSprite(string spriteName)
    {
        Sprite sp = null;
        // Atlases are searched in dictionary enumeration order and the first match wins, so a
        // sprite name found in two atlases depends on that order; it returns null if no atlas has
        // it.
        foreach (KeyValuePair<string, SpriteAtlas> atlasKeyValue in m_Atlas)
        {
            sp = atlasKeyValue.Value.GetSprite(spriteName);
            if (sp)
            {
                return sp;
            }           
        }
        return null;
    }

    /// <summary>
    /// 获取固定图集的小图
    /// </summary>
    /// <param name="spName"></param>
    /// <returns></returns>
    public Sprite GetSprite(string spriteName, string atlasName)
    {
        SpriteAtlas atlas = null;
        // atlasName must match the atlas asset name used as the key, not its Resources path.
        if (m_Atlas.TryGetValue(atlasName, out atlas))
        {
            return atlas.GetSprite(spriteName);
        }
        return null;
    }
}
