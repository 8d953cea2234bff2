using System.IO;

/// <summary>
/// 文件操作类
/// 目前用于检测是否允许进入游戏   1：允许   0：弹出提示一直点击重试或退出程序
/// </summary>
public class FileControl {

    /// <summary>
    /// 文件读取
    /// </summary>
    /// <param name="path">路径</param>
    /// <param name="fileName">文件名，请带格式TXT/DAT.有做容错处理</param>
    /// <returns></returns>
    public static string ReadFlile( string path, string fileName )    //文件读取
	{
        // A missing file is created holding "0" and "0" is returned, so a first run reads as not
        // allowed.
        FileInfo objFile = new FileInfo( path + "//" + fileName );

        if ( objFile.Exists == false )
        {
            StreamWriter sw = objFile.CreateText();
            sw.WriteLine("0");
            sw.Close();//关闭流
            sw.Dispose();//销毁流
            return "0";
        }

        StreamReader sr = objFile.OpenText();
        // Only the first line is read; an empty file gives null.
        string str = sr.ReadLine();
        sr.Close();

        sr.Dispose();
        return str;
    }

    /// <summary>
    /// 文件写入
    /// </summary>
    /// <param name="filename">文件名</param>
    /// <param name="str">写入的字符串</param>
    public static void WriteFile(string path, string filename, string str)  //文件写入
	{
        FileInfo objFile = new FileInfo( path+"//"+filename );

        // CreateText overwrites any existing file, so the file always holds just this one line.
        StreamWriter sw = objFile.CreateText();
        sw.WriteLine( str );
        
        sw.Close();//关闭流
        sw.Dispose();//销毁流
    }
}
