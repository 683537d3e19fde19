/*
 * Central table of file and folder names for the app's local storage. The constants are bare file
 * names with no folder part; every property joins a folder and a name with Path.Combine each time
 * it is read, so the result follows whatever Config.Instance holds at that moment. Reading a
 * property only builds a string and never creates or checks a file or folder. Paths hang from
 * three roots: Config.Instance.FullPath with LocalMemoryDirectory beneath it, FileUtils.RootPath
 * combined with Config.Instance.Guid, and FileUtils.RootPath alone.
 */
using System;
using System.IO;
using Shared.Common;
using Shared.IO;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// Entries under LocalMemoryDirectory or directly under FullPath change whenever
    /// Config.Instance.FullPath changes. Entries under RootPath plus Guid change with
    /// Config.Instance.Guid. Entries under RootPath alone (guide, firmware, push registration id,
    /// system log, open-panel flag, notice) stay the same whatever Config.Instance holds. Two
    /// entries nest one level deeper: TemporaryBackupTemplateFileDirectory inside
    /// TemporaryBackupLocalFileDirectory, and FirmwareUpdateList inside FirmwareUpdateDirectory.
    /// Config.Instance must be set before any entry based on FullPath or Guid is read.
    /// </summary>
    public class DirNameResourse
    {
        /// <summary>
        /// 分区列表名称Tag
        /// </summary>
        public const string ShardFloorFile = "5f05f7a6f26c51d1b096dc777f6c02f2";

        /// <summary>
        /// 显示选择菜单的文件名
        /// </summary>
        public const string ShowOptionMenuFile = "ShowOptionMenuFile";

        /// <summary>
        /// 详细日志文件
        /// </summary>
        public const string DetailedLogFile = "DetailedLogFile";

        /// <summary>
        /// 设备历史记录文件
        /// </summary>
        public const string DeviceHistoryFile = "DeviceHistoryFile";

        /// <summary>
        /// 开启debug界面的标志文件
        /// </summary>
        public const string StartDebugAppFile = "StartDebugAppFile";


        /// <summary>
        /// 选择适合的大/小类型的模板标志文件
        /// </summary>
        public const string CheckDeviceTypeFile = "CheckDeviceTypeFile";
        /// <summary>
        /// 本地备份030文件名
        /// </summary>
        public const string OptionBackupName = "##Option##";

        /// <summary>
        /// 本地的记忆数据目录
        /// </summary>
        public static string LocalMemoryDirectory => Path.Combine(Config.Instance.FullPath, "43ae770b6035427b21bddd7e6a1eeb88");

        /// <summary>
        ///  产品自动备份本地文件目录
        /// </summary>
        public static string AutoBackupDirectory => Path.Combine(LocalMemoryDirectory, "d560f44a32930569c0328bfe0c7d3beaf6a58bcb2d5f1d3b");

        /// <summary>
        ///  自动备份删除目录
        /// </summary>
        public static string AutoBackupdeleteDirectory => Path.Combine(LocalMemoryDirectory, "eced1a7b88bb9776ff31c79f6e7a48d69eac74ee0c447d6b");

        /// <summary>
        /// 下载的备份数据临时文件
        /// </summary>
        public static string DownLoadBackupTempDirectory => Path.Combine(LocalMemoryDirectory, "2492bc79ce8b87b49beaea261f87d52efc5dd3dfae2c6811be65781d5faccd40");

        /// <summary>
        /// App上一次选择的主机文件名  存放该文件的目录:LocalMemoryDirectory
        /// </summary>
        public static string AppOldSelectGatewayFile => Path.Combine(LocalMemoryDirectory, "1f2d13116b051b76b111b99246bb23f1");

        /// <summary>
        /// 布防撤防报警记录文件名夹 存放该文件的目录:LocalMemoryDirectory
        /// </summary>
        public static string SafeguardAlarmDirectory => Path.Combine(LocalMemoryDirectory, "b101c307ddc2fae59a133a31604304560180c5748135de81");
        /// <summary>
        /// Door-lock alarm records get their own folder beside SafeguardAlarmDirectory; both sit
        /// under LocalMemoryDirectory, so they resolve against the same FullPath as the rest of the
        /// memory data.
        /// </summary>
        public static string DoorLockAlarmDirectory => Path.Combine(LocalMemoryDirectory, "4662b1f6eb97dbe44395a2546fd47c273a3def89f56951c6");

        /// <summary>
        /// 布防撤防密码名夹 存放该文件的目录:LocalMemoryDirectory
        /// </summary>
        public static string SafeguardUserPassword => Path.Combine(LocalMemoryDirectory, "b1766336adc035a8a6bf18d55e3f00410e061ce668034c76");

        /// <summary>
        /// 下载的界面模板文件目录 存放该文件的目录:LocalMemoryDirectory
        /// </summary>
        public static string DownLoadShardDirectory => Path.Combine(LocalMemoryDirectory, "98f878a57c59bb6538677bc55187ffab6e8def815981fdbe");

        /// <summary>
        /// 模板最后ShardFile更新的时间戳 存放该文件的目录:LocalMemoryDirectory
        /// </summary>
        public static string ShardFileUpdateTimeFile => Path.Combine(LocalMemoryDirectory, "b4137733cb527d033a3f63d2b32cd6e0f886eef3cee19601");

        /// <summary>
        /// 个人用户的记忆数据文件名
        /// </summary>
        public static string UserInfoFile => Path.Combine(LocalMemoryDirectory, "c24d43aab01bbe521535c9fae517ffab");
        /// <summary>
        /// Kept under LocalMemoryDirectory next to AppOldSelectGatewayFile, so both gateway-related
        /// files resolve against the FullPath current at the time of reading.
        /// </summary>
        public static string BackupGatewayIdFile => Path.Combine(LocalMemoryDirectory, "5f7fdfe4258d4cd19a433412468a586834643bed528cdba1");
        /// <summary>
        /// 自动备份不再提示标志 存放该文件的目录:LocalMemoryDirectory
        /// </summary>
        public static string AutoBackupNotPromptedFile => Path.Combine(LocalMemoryDirectory, "9479e724666d970fb9ae5dff2b739cf1bc8c1a95d63bf182dc8f290cac98592f");

        /// <summary>
        /// 干节点 存放该文件的目录:CommonWorkPath
        /// </summary>
        public static string DryContactFunctionFile => Path.Combine(Config.Instance.FullPath, "10afbada0199511de13edc60259ed03e6ebc817d8a53adce");

        /// <summary>
        /// 用户使用期间的图片存放文件目录
        /// </summary>
        public static string UserPictrueDirectory => Path.Combine(FileUtils.RootPath, Config.Instance.Guid, "e3263f227598072fef2a204fb1656cd2");

        /// <summary>
        /// 账号的自动登录、消息设置、个性化设置文件名
        /// </summary>
        public static string AccountOptionFile => Path.Combine(FileUtils.RootPath, Config.Instance.Guid, "d33690329dfdf2e5dcce0280893b95a0db47b5be13b46aa0");


        /// <summary>
        /// 住宅设置文件名 存放该文件的目录:LocalMemoryDirectory
        /// </summary>
        public static string ResidenceOptionFile => Path.Combine(LocalMemoryDirectory, "b79583bed6909a52849eaea268449aee15f29d3bdf8b5ca3");

        /// <summary>
        /// Log日志存放目录 存放该文件的目录:记忆数据目录
        /// </summary>
        public static string LogDirectory => Path.Combine(LocalMemoryDirectory, "820c65b54b6f3f2a");

        /// <summary>
        /// 自动下载标志文件名  存放该文件的目录:LocalMemoryDirectory
        /// </summary>
        public static string AutoDownLoadBackupCheckFile => Path.Combine(LocalMemoryDirectory, "93ee2d7241c3d19d7d94317f51a94d7fab1400f8f4f37a5a");

        /// <summary>
        /// 设备与房间关系文件目录 存放该文件的目录:CommonWorkPath
        /// </summary>
        public static string DeviceRoomIdFile => Path.Combine(Config.Instance.FullPath, "020945dd7966a7550090d3c04a04d93cd2278eb4e6aebcf6");

        /// <summary>
        /// 本地模板目录 存放该文件的目录:用户记忆目录
        /// </summary>
        public static string LocalTemplateDirectory => Path.Combine(LocalMemoryDirectory, "1180648b252f370b18565d54115f2bece19fcc9985dd1f70");

        /// <summary>
        /// 住宅所有模板
        /// </summary>
        public static string AllResidenceTemplateDirectory => Path.Combine(FileUtils.RootPath, Config.Instance.Guid, "f8e712a42227d8f6a8208b076c7e132fe9869f7f0aff3d37");

        /// <summary>
        /// 记录选择不同设备模板文件名
        /// </summary>
        public static string DeviceTemplateSelectFile => Path.Combine(LocalMemoryDirectory, "76d54eaedfd2124c4629cf8c4b8ae60f423c10556dfe50cb9de193a83c5653ef");

        /// <summary>
        /// 记录选择不同主机模板文件名
        /// </summary>
        public static string GatewayTemplateSelectFile => Path.Combine(LocalMemoryDirectory, "fdac0d1dd857d946a524feb8ae4e69ecb048333261cb41f5fcc9932b35b09c2f");

        /// <summary>
        /// 临时备份本地文件目录
        /// </summary>
        public static string TemporaryBackupLocalFileDirectory => Path.Combine(Config.Instance.FullPath, "eaa527389defe69899beb6df9a83228b281b4e57a63a654de1ad6d01ab956907");

        /// <summary>
        /// 临时备份模板文件目录 存放该文件的目录:TemporaryBackupLocalFileDirectory
        /// </summary>
        public static string TemporaryBackupTemplateFileDirectory => Path.Combine(TemporaryBackupLocalFileDirectory, "f8e712a42227d8f6df0aa223fe0a1eda");


        /// <summary>
        /// 用户建议文件
        /// </summary>
        public static string SuggestionFile => Path.Combine(FileUtils.RootPath, Config.Instance.Guid, "f782709778b751ef2b3840f17e407ead");

        /// <summary>
        /// 用户引导文件目录
        /// </summary>
        public static string GuideFile => Path.Combine(FileUtils.RootPath, "cad1afb384fb482de753fc37ebe84f9e");

        /// <summary>
        /// 记录发送和接收的UDP报文的日志
        /// </summary>
        public static string SendAndReceveDataLog => Path.Combine(Config.Instance.FullPath, LocalMemoryDirectory, "SendAndReceveLog.log");

        /// <summary>
        /// Built the same way as SendAndReceveDataLog. Path.Combine starts over at any later
        /// argument that is a rooted path, so when Config.Instance.FullPath is absolute the leading
        /// FullPath is dropped and the result is LocalMemoryDirectory followed by the log file
        /// name.
        /// </summary>
        public static string SocketReceiveDataLog => Path.Combine(Config.Instance.FullPath, LocalMemoryDirectory, "SocketReceiveDataLog.log");

        /// <summary>
        /// 固件更新文件目录
        /// </summary>
        public static string FirmwareUpdateDirectory => Path.Combine(FileUtils.RootPath, "5b78084db39091e2f9144bc6209e3001e0328e968d16adbc");

        /// <summary>
        /// 固件更新文件列表
        /// </summary>
        public static string FirmwareUpdateList => Path.Combine(FirmwareUpdateDirectory, "5b78084db39091e2ee87891aa45d2c1ffc005ce4b9d67f51");

        /// <summary>
        /// 记录推送注册ID的文件
        /// </summary>
        public static string JiguangFile => Path.Combine(FileUtils.RootPath, "e509ddd21100cb994f509fb28c2e4dd6");



        /// <summary>
        /// App用户操作日志文件
        /// </summary>
        public static string SystemLogFile => Path.Combine(FileUtils.RootPath, "31c39877f9e6a6f2950d571a7ad20400");

        /// <summary>
        /// 该目录用于制作发送到主机运行的模板
        /// </summary>
        public static string CreatSendToGwTemplateDirectory => Path.Combine(Config.Instance.FullPath, "96048b35f1d3d43725b1b2d7240878f804c003969e26330cd5afe42f509b63c7");

        /// <summary>
        /// 设备出厂时需要打开面板，操作此文件告诉APP打开面板操作
        /// </summary>
        public static string OpenGbsFile => Path.Combine(FileUtils.RootPath, "cd8f75492cb65ef0951442460336db62");

        /// <summary>
        /// App公告文件
        /// </summary>
        public static string AppNoticeFile => Path.Combine(FileUtils.RootPath, "1e1a366c154c6c1ea10d7c5655af8b9c");
    }
}
