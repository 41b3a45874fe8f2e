using System.Collections.Generic;
using NCMB;
using NCMB.Internal;

namespace NCMB
{
	/// <summary>
	/// コールバック用デリゲート
	/// </summary>
	public delegate void NCMBCallback(NCMBException error);

    /// <summary>
    /// 取得用コールバック用デリゲート
    /// </summary>
    public delegate void NCMBQueryCallback<T>(List<T> objects, NCMBException error);

	/// <summary>
	/// 取得用コールバック用デリゲート
	/// </summary>
	public delegate void NCMBGetCallback<T>(T obj, NCMBException error);

    /// <summary>
    /// ファイル取得用コールバック用デリゲート
    /// </summary>
    public delegate void NCMBGetFileCallback(byte[] data, NCMBException error);

    /// <summary>
    /// 件数取得用コールバック用デリゲート
    /// </summary>
    public delegate void NCMBCountCallback(int count, NCMBException error);

    /// <summary>
    /// Script実行用コールバック用デリゲート
    /// </summary>
    public delegate void NCMBExecuteScriptCallback(byte[] data, NCMBException error);
}
