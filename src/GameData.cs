//游戏包数据
public class GameData
{

    //正式服
    public const string IP = "009111071046093106031101083103053097093103";

    /// <summary>
    /// A string constant, fixed at compile time like IP.
    /// </summary>
    public const string port = "16";

    //当前渠道
    public const enChannel channelInfo = enChannel.Cannel360;
}
