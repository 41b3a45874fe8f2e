using UnityEngine;
//共有する列挙型
namespace Novel
{
    /// <summary>
    /// Unnumbered members take the values 0, 1 and 2 in declaration order.
    /// </summary>
    public enum AudioType
    {
        Bgm, //BGM
        Sound, //SE
        Voice, //ボイス
    }
}
