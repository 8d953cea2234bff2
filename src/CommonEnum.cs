/// <summary>
/// 通用枚举
/// </summary>
#region 语言枚举
/// <summary>
/// 语言枚举
/// </summary>
public enum enLanguage : byte
{
    /// <summary>
    /// Stored as a byte; values run 0 to 2 in declaration order.
    /// </summary>
    CH = 0,                 /// 简体中文
    CH_FT,                  /// 繁体中文
    EN                      /// 英文
}
#endregion

#region 平台枚举
/// <summary>
/// 平台枚举
/// </summary>
public enum enPlatform : byte
{
    NULL = 0,               ///// 空
    Android,                ///// 安卓平台
    IOS,                    ///// IOS平台
    PC,                     ///// PC端
    WindowsPhone,           ///// 微软手机端
    Web,                    ///// 网页
    /// <summary>
    /// End stays last, so its value, 6, equals the number of entries before it.
    /// </summary>
    End
}
#endregion

#region 渠道
/// <summary>
/// 渠道
/// </summary>
public enum enChannel : byte
{
    NULL = 0,                                ///<<< Channel.[起始]

    GooglePlay,                              ////<<< AndorPlay
    AppStore,                                ////<<< AppStore 

    BaiDu91,                                 ////<<< 91
    /// <summary>
    /// Pinned to 5, so 4 is never used while BaiDu91 stays 3.
    /// </summary>
    WanDouJia = 5,                           //// 豌豆荚
    TengXun,                 //// 腾讯

    Cannel360,        //// 360手机助手
    TaoBao,                  //// 淘宝
    XiaoMi,                  //// 小米
    AnZhi,                   //// 安智
    LeMarket,                //// 乐商店
    UCMarket,                //// UC
    DianXin,                 //// 电信
    YiDong,                  //// 移动
    DangLe,                  //// 当乐
    OPPO,                    //// OPPO
    Vivo,                    //// VIVO
    KuGou,                   //// 酷我
    JinLi,                   //// 金立
    HuaWei,                  //// 华为
    JiFeng,                  //// 机锋
    JinShan,				 //// 金山
    SouGou,					 //// 搜狗
    KuPai,					 //// 酷派
    /// <summary>
    /// Pinned to 26, leaving 25 unused; the channels after it follow as 27 to 30.
    /// </summary>
    SanXing = 26,           //// 中兴三星
    YingYongHui,    //// 应用汇
    WoMarket,           ////联通
    LeTV,                   //// 乐视
    MeiZu					//// 魅族


}
#endregion 渠道

#region ADType
/// <summary>
/// ADType广告类型
/// </summary>
public enum enADType : byte
{
    APPX = 0,            //// APPX  SDK
    SSP,
    AD_360,                      //// 360广告
    /// <summary>
    /// Here NULL is last, with value 3, unlike the other enums where NULL is 0.
    /// </summary>
    NULL
}
#endregion

#region 游戏Local字符串
/// <summary>
/// UI字体显示字符串
/// </summary>
public enum enGameString :  int
{
    GameEndTimeOut = 0,                                 //// 游戏结束界面,游戏超时
    GameEndErrorButton = 1,                             //// 游戏结束界面,正常 结束
    QuitText = 2,                                       //// 弹出确定退出游戏
}
#endregion
