/*
 * Declares the serializable data-only types that this program passes around and stores, with no
 * methods or logic of their own. fileData pairs a file listing with user drive mappings, and
 * Get_database bundles the upload, download and unzip queues. JobInfo is the largest type: it
 * nests JobInfo_details, a list of TaskFee records and a dictionary of OneFileUploaded entries.
 * MapList_Temp and upload_temp_cos_upload reuse that same dictionary shape, so upload records can
 * move between these containers unchanged. Each type referenced from a serializable field is
 * itself marked Serializable or is a framework type (List, Dictionary, DateTime, TimeSpan).
 */
using System;
using System.Collections.Generic;
namespace DataTransfer
{
    /// <summary>
    /// 文件结构和用户映射结构的结合（完成文件页面的更新）
    /// </summary>
    [Serializable]
    public class fileData
    {
        /// <summary>
        /// No initializer, so fi and mapinfo are null on a new instance and must be assigned before
        /// items are added.
        /// </summary>
        public List<myFileinfo> fi;//文件结构
        public List<user_mapData> mapinfo;//用户盘符映射结构
        public string root;
    }
    /// <summary>
    /// 记录了从0511到现在的所有的用户和邮件(这个是因为无法使用sqlserver创建的函数，故使用此方法)
    /// </summary>
    [Serializable]
    public class allUser_and_allMail
    {
        /// <summary>
        /// Both lists start empty rather than null, so a new instance can be filled without a null
        /// check.
        /// </summary>
        public List<Mail> allmail = new List<Mail>();
        public List<string> allUser = new List<string>();
    }
    /// <summary>
    /// 记录邮件信息（1）用户名（2）邮件最新时间
    /// </summary>
    [Serializable]
    public class Mail
    {
        public string UserName;//用户名
        public DateTime LastMailTime;//邮件最新时间
        /// <summary>
        /// serverNew and clientNew are independent booleans, so nothing here stops both being true
        /// at once.
        /// </summary>
        public bool serverNew;//是否服务端新
        public bool clientNew;//是否用户新
    }
    /// <summary>
    /// 记录用户请求的刷新信息
    /// </summary>
    [Serializable]
    public class user_log_info
    {
        /// <summary>
        /// These auto-properties have no initializer, so recently_log and repeat_log are null until
        /// a caller assigns them.
        /// </summary>
        public List<refreshInfo> recently_log//近期记录
        {
            set;
            get;
        }
        /// <summary>
        /// A Dictionary allows one value per key: Add with an existing key throws, while the
        /// indexer replaces the old value.
        /// </summary>
        public Dictionary<string, string> repeat_log//重复请求记录
        {
            set;
            get;
        }
    }
    /// <summary>
    /// 刷新信息
    /// </summary>
    [Serializable]
    public class refreshInfo
    {
        public string username//用户名
        {
            set;
            get;
        }
        public DateTime connectTime//用户请求刷新时间
        {
            set;
            get;
        }
        public string url//请求页面
        {
            set;
            get;
        }
    }
    /// <summary>
    /// 用户数据映射表
    /// </summary>
    [Serializable]
    public class user_mapData
    {
        /// <summary>
        /// Unlike the numeric id fields elsewhere in this file, this id is a string.
        /// </summary>
        public string id
        {
            get;
            set;
        }//序列号
        public string username
        {
            set;
            get;
        }//用户名
        public string user_root
        {
            set;
            get;
        }//文件根路径（相对路径）
        public string Driver
        {
            set;
            get;
        }//盘符
    }//数据库:map表用户映射盘符
    /// <summary>
    /// 文件数据结构
    /// </summary>
    [Serializable]
    public class myFileinfo
    {

        public DateTime lastWriteTime;
        /// <summary>
        /// Size is held as a long so files over the int range still fit.
        /// </summary>
        public long Length;
        public string name;
        /// <summary>
        /// Lets a single listing mix files and containers in one list.
        /// </summary>
        public bool isFile;//true -- 是文件 ；false -- 只是一个文件容器
    }
    [Serializable]
    public class myFileinfo2
    {
        /// <summary>
        /// Has the same first three fields as myFileinfo, but carries fullname and sonname instead
        /// of the isFile flag.
        /// </summary>
        public DateTime lastWriteTime;
        public long Length;
        public string name;
        public string fullname;
        public string sonname;
    }
    /// <summary>
    /// cos有关的====存储通过页面获取来的带有cos相关信息的用户信息结构
    /// </summary>
    [Serializable]
    public class CosDatas
    {
        /// <summary>
        /// APP_ID is an int, while SECRET_ID and SECRET_KEY are strings; nothing in this class
        /// checks or fills them.
        /// </summary>
        public int APP_ID;//这是我们创建cos空间设置的一个空间应用APP_ID；
        public string SECRET_ID;//分配给用户的安全ID。
        public string SECRET_KEY;//分配给用户的安全KEY。
        public string username;//用户名
        public bool IsSpecial;//是否是特殊账号，即保证我们端每次和用户通信时，采用不同的key值
    }
    /// <summary>
    /// 节点和分成比例的映射表
    /// </summary>
    [Serializable]
    public class Node_Ratio2
    {
        public int id;
        public string node_name;//节点名
        /// <summary>
        /// Held as a double; TaskFee also has node_name and ratio fields of the same types.
        /// </summary>
        public double ratio;//费用分成比例
    }
    /// <summary>
    /// 返回出Get_database类中的内容变为独立类中的内容
    /// </summary>
    [Serializable]
    public class Get_database
    {
        /// <summary>
        /// All three queues start empty rather than null, so the bundle can be built by appending.
        /// </summary>
        public List<UploadList> uploadlist = new List<UploadList>();
        public List<DownloadList> downloadlist = new List<DownloadList>();
        public List<UnZip> unziplist = new List<UnZip>();
    }
    /// <summary>
    /// 上行数据表结构
    /// </summary>
    [Serializable]
    public class UploadList//为了解决线程环境下变量的唯一性，多线程环境下共享一个UploadList会出现异常
    {
        public string username;//上传用户
        public string sorceFileName;//原始文件名
        /// <summary>
        /// serverPath, cosUploadPath and md5 start non-null, unlike the other string fields in this
        /// class.
        /// </summary>
        public string serverPath = "";//要上传文件的实际地址（在服务器中的地址）
        public string TempFileName;//要上传文件临时文件名（转变）
        public string BackGroundAddress;
        /// <summary>
        /// The address is the three string fields joined in this order: BackGroundAddress, then
        /// cosUploadPath, then TempFileName.
        /// </summary>
        public string cosUploadPath = "";//用于生成cos地址，形式为：BackGroundAddress+cosUploadPath+TempFileName
        /// <summary>
        /// Holds a block number that is meant to be read against allBlock; nothing here keeps it
        /// inside that range.
        /// </summary>
        public int BlockNeedUpload;//当前上传块号
        public int allBlock;//总块数
        public bool IsDownLoad;//这个文件是否已经下载过
        public string md5 = "";//文件MD5值
        public DateTime uploadTime;//服务器传文件到cos，该文件还未上传块号时的时间
        public int id;//序列号
        public int jobid;
        public int DownloadFailTime;//txt文件下载失败的次数
        public bool temp1;
        /// <summary>
        /// startPosition and length are longs, matching the size fields elsewhere in this file.
        /// </summary>
        public long startPosition;
        public long length;
    }
    /// <summary>
    /// 下行数据表结构
    /// </summary>
    [Serializable]
    public partial class DownloadList
    {
        public string username;//下载用户
        public string sorceFileName;//服务器在自己服务器中的文件
        public string TempFileName;//服务器是否已经处理好了的文件
        public string BackGroundAddress;
        /// <summary>
        /// Reuses the upload field name, but for a download record it holds the current download
        /// block number.
        /// </summary>
        public int BlockNeedUpload;//当前下载块号
        public int allBlock;//总块数
        public int jobid;
        public long length;
        /// <summary>
        /// The guid is meant to be unique for each record, so a repeated record can be recognised.
        /// </summary>
        public string guid;//生成的唯一guid防止重复
        public DateTime uploadTime;//服务器传文件到cos，该文件还未下载块号时的时间
        /// <summary>
        /// Null until assigned. Its fields (CosfileCount, UserOutputPath, ServerOutputPath,
        /// LastActiveTime, isDownloadPause, isDeleted) share names with fields in JobInfo.
        /// </summary>
        public CosfileCount_and_UserOutputPath cu;
        public int id;//序列号
        public int temp2;
        public int downloadTimes;
    }
    [Serializable]
    public class CosfileCount_and_UserOutputPath//将超时文件进行重新下载
    {
        public string UserOutputPath;//客户端文件夹路径
        /// <summary>
        /// Counts download blocks for the whole output, like JobInfo.CosfileCount for a job's
        /// folder.
        /// </summary>
        public int CosfileCount;//文件在cos中占用的下载块数
        public int jobid;
        public string UserName;
        public DateTime LastActiveTime;
        public bool isDownloadPause;
        public bool isDeleted;
        public string ServerOutputPath;
        public bool isJobPause;
    }
    /// <summary>
    /// 解压数据表结构
    /// </summary>
    [Serializable]
    public class UnZip
    {
        public string FilePath;
        public DateTime LastRequestTime;
        /// <summary>
        /// Status is free text; no set of allowed values is enforced here.
        /// </summary>
        public string status;
        public string UserName;
        public int id;
    }
    [Serializable]
    public partial class JobInfo
    {
        public int id;//这个是数据库相关的一个唯一序列号
        public string UserName;//该任务创建者
        /// <summary>
        /// Created with the job so that details can be written without a null check.
        /// </summary>
        public JobInfo_details jobinfo_details = new JobInfo_details();
        public int CosfileCount;//该文件夹下的所有文件在cos中的总块数
        public string UserOutputPath;//输出文件夹地址
        public string ServerOutputPath;//服务器中输出文件夹地址
        public DateTime LastActiveTime;//最新一次对任务的操作时间
        public string JobType;
        public string JobProgress;
        public string Project_name;
        public string remarks;
        public string SoftWare;
        public bool isDownloadPause;//是否暂时下载
        public bool isPause;//是否暂停任务
        public string Frame_Range;
        public string JobStatus_text;//任务状态text
        public bool Can_Upload;//是否能够上传文件
        public bool IsUploadToCosComplete;//文件是否已经全部上传至cos
        public bool isDeleted;//任务是否已经被删除
        public bool Can_Check;//是否能够检查文件
        public bool IsDownloadFormCosComplete;//是否文件全部下载
        public bool IsUploadPause;//是否暂停上传
        /// <summary>
        /// Keyed by string. Add throws on a duplicate key, while assigning through the indexer
        /// overwrites the existing entry.
        /// </summary>
        public Dictionary<string, OneFileUploaded> FileUploadedList = new Dictionary<string, OneFileUploaded>();
        /// <summary>
        /// LostMapList and ExitMapList mirror the lists of the same names in MapList_Temp.
        /// </summary>
        public List<string> LostMapList = new List<string>();//在文件链接中缺少的的文件
        public List<string> ExitMapList = new List<string>();//已经上传了的文件

        public bool IsDemoNeed;
        public bool IsDemoConfirm;
        /// <summary>
        /// Frame numbers are kept as ints; Frame_Range is a separate string and nothing here keeps
        /// the two consistent.
        /// </summary>
        public List<int> DemoFrames = new List<int>();//需要渲染的图象文件
        public string Demo_resolution_ratio;//分辨率比例
        /// <summary>
        /// TotalFee is stored separately from taskFeeList; no code here sums task_fee into it.
        /// </summary>
        public double TotalFee;//总费用
        public List<TaskFee> taskFeeList = new List<TaskFee>();
        public Boolean IsSpecial;//购买软件时是否是特殊账户转过来的
        public string Mirror;
        public string DeadlineId;
        public int renderNodeCount;
        public string UserMirror;
        public double UserPrice;
        public string UserRank;
        public string Userhabit;
        public string UserQQ;
        public string UserPhone;
        public double Userbalance;
        public double JobPrice;
        public int user_count;
    }
    [Serializable]
    public partial class JobInfo_details
    {
        public string SoftwareVersion;//软件版本
        public string Render_type;//渲染类型
        public string RenderFile;
        public string RenderFile_inServer;
        public List<string> Plugin_renderer = new List<string>();
        public string Photons_intervals;
        public string Photons_Frame_Range;
        public string Photons_small_size;
        public string primary_engine;
        public string secondary_engine;
        public string primary_engine_type;
        public string secondary_engine_type;
        public string primary_engine_photon;
        public string secondary_engine_photon;
        public bool IsVray;
        public bool IsVray_GiOn;
        public bool Need_Second_Render;
        public int renderWidth;
        public int renderHeight;
        /// <summary>
        /// Created with the details object so the four map path strings can be set directly.
        /// </summary>
        public MaxPhoton maxPhoton = new MaxPhoton();
        public List<string> Cameras = new List<string>();
        /// <summary>
        /// Current_Camera, Maya_project_root and userOutput start non-null, unlike the other
        /// strings in this class.
        /// </summary>
        public string Current_Camera = "";
        public string Maya_project_root = "";
        public string userOutput = "";
        public List<string> renderLayerList = new List<string>();
        /// <summary>
        /// A second layer list kept alongside renderLayerList; both start empty.
        /// </summary>
        public List<string> renderLayerList2 = new List<string>();
    }
    [Serializable]
    public class TaskFee//每一个任务的费用，相当于在task.xml文件中存在的帧信息原本只用于求总费用的Task_Fee
    {
        public string deadlineID;
        public int taskid;
        public string frame_range;
        public DateTime start_time;
        /// <summary>
        /// task_time, render_time and load_time are TimeSpan durations, while start_time is a point
        /// in time.
        /// </summary>
        public TimeSpan task_time;
        public TimeSpan render_time;
        public TimeSpan load_time;
        public double task_price;
        public double ratio;
        public string node_name;
        /// <summary>
        /// task_fee is stored next to task_price and ratio, but this class does not compute it from
        /// them.
        /// </summary>
        public double task_fee;
        public bool isdeleted;
        public string username;
        public int jobid;
        public string guid;
        public string status;
        /// <summary>
        /// Explicitly false by default, the same value a bool field gets without an initializer.
        /// </summary>
        public bool isPauseFee = false;
    }
    [Serializable]
    public class User_fee_change2
    {
        public int id;//修改记录的表的主键ID
        public string username;
        public DateTime WriteTime;//修改记录的写入时间
        public double Fee_change;//价格
        public double Now_balance;//余额
        public string remark;//备注
        /// <summary>
        /// A writer can check this guid to avoid storing the same change record twice.
        /// </summary>
        public string guid;//防止出现写重复的情况（每次写修改记录的时候，把生成的guid密钥一并传下来）
    }
    [Serializable]
    public class MaxPhoton//进入max文件后需要修改这几个参数里的map路径，然后在render文件中进行检索
    {
        /// <summary>
        /// Each field keeps the previous path of one map so it can be found and replaced later.
        /// </summary>
        public string irradmap_map_old;
        public string photonMap_old;
        public string lightcacheMap_old;
        public string causticsMap_old;
    }
    [Serializable]
    public class MapList_Temp//用于在MapSavePath.xml文件中存储map列表
    {
        /// <summary>
        /// These three members have the same types and names as in JobInfo, so values can be copied
        /// across directly.
        /// </summary>
        public List<string> LostMapList = new List<string>();//存储在文件夹中未找到的Map（LostMap），
        public List<string> ExitMapList = new List<string>();//需要拷贝文件到输出文件夹中的上传表（即在文件夹中找到的Map，只不过已经避免了文件重复）
        public Dictionary<string, OneFileUploaded> FileUploadedList = new Dictionary<string, OneFileUploaded>();//记录已经上传的地址(本地地址，上传地址，本地文件大小，修改时间信息)
    }
    [Serializable]
    public class upload_temp_cos_upload
    {
        /// <summary>
        /// Keeps pending upload records together with the record of files already uploaded.
        /// </summary>
        public List<UploadList> uploadList = new List<UploadList>();
        public Dictionary<string, OneFileUploaded> FileUploadedList = new Dictionary<string, OneFileUploaded>();
    }
    [Serializable] //记录已经上传的路径信息
    public class OneFileUploaded
    {
        public long localLength;//本地文件长度
        public string localPath = "";//本地文件路径
        public string serverPath = "";//上传到服务器后的对应本地名字
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so an entry that was never set still has a
        /// comparable time.
        /// </summary>
        public DateTime localModifyTime = new System.DateTime();//本地文件上次写的时间
        public Boolean IsUploadedToCos;//是否已经把文件上传到cos
        public Boolean IsDownloadFormCos;//是否已经从cos中下载下文件到本地（仅作用于TXT文件）
        /// <summary>
        /// jobid and DownloadFailTime are only meaningful when the entry stands for a txt file.
        /// </summary>
        public int jobid;//当FileUploadedList中记录的是TXT文件时，为该任务在数据库中的任务序列号
        public int DownloadFailTime;//当FileUploadedList中记录的是TXT文件时，为TXT文件下载的失败的次数
    }
    /// <summary>
    /// maya标记的第二种加载方式
    /// </summary>
    [Serializable]
    public class method2_maya
    {
        public string SoftwareVersion;
        /// <summary>
        /// A single string here, whereas JobInfo_details keeps Plugin_renderer as a list.
        /// </summary>
        public string Plugin_renderer;
        public string RenderFile;
        public string Frame_Range;
        public string Project_Path;
        public string UserOutputPath;
    }
    /// <summary>
    /// 除maya之外的标记
    /// </summary>
    [Serializable]
    public class method2_others
    {
        /// <summary>
        /// Has the same fields as method2_maya apart from Plugin_renderer and Project_Path.
        /// </summary>
        public string SoftwareVersion;//软件版本
        public string RenderFile;
        public string Frame_Range;
        public string UserOutputPath;
    }
    [Serializable]
    public class Setting
    {
        /// <summary>
        /// Each version has its own default executable path; backslashes are escaped in these
        /// regular string literals.
        /// </summary>
        public string max2009_path = "C:\\Program Files\\Autodesk\\3ds Max 2009\\3dsmax.exe";
        
        public string max2010_path = "C:\\Program Files\\Autodesk\\3ds Max 2010\\3dsmax.exe";

        public string max2011_path = "C:\\Program Files\\Autodesk\\3ds Max 2011\\3dsmax.exe";

        public string max2012_path = "C:\\Program Files\\Autodesk\\3ds Max 2012\\3dsmax.exe";

        public string max2013_path = "C:\\Program Files\\Autodesk\\3ds Max 2013\\3dsmax.exe";

        public string max2014_path = "C:\\Program Files\\Autodesk\\3ds Max 2014\\3dsmax.exe";

        public string max2015_path = "C:\\Program Files\\Autodesk\\3ds Max 2015\\3dsmax.exe";

        public string max2016_path = "C:\\Program Files\\Autodesk\\3ds Max 2016\\3dsmax.exe";

        public string max2017_path = "C:\\Program Files\\Autodesk\\3ds Max 2017\\3dsmax.exe";

        public string max2018_path = "C:\\Program Files\\Autodesk\\3ds Max 2018\\3dsmax.exe";

        public string maya2009_path = "C:\\Program Files\\Autodesk\\Maya2009\\bin\\maya.exe";

        public string maya2010_path = "C:\\Program Files\\Autodesk\\Maya2010\\bin\\maya.exe";

        public string maya2011_path = "C:\\Program Files\\Autodesk\\Maya2011\\bin\\maya.exe";

        public string maya2012_path = "C:\\Program Files\\Autodesk\\Maya2012\\bin\\maya.exe";

        public string maya2013_path = "C:\\Program Files\\Autodesk\\Maya2013\\bin\\maya.exe";

        public string maya2014_path = "C:\\Program Files\\Autodesk\\Maya2014\\bin\\maya.exe";

        public string maya2015_path = "C:\\Program Files\\Autodesk\\Maya2015\\bin\\maya.exe";

        public string maya2016_path = "C:\\Program Files\\Autodesk\\Maya2016\\bin\\maya.exe";

        public string maya2017_path = "C:\\Program Files\\Autodesk\\Maya2017\\bin\\maya.exe";

        public string maya2018_path = "C:\\Program Files\\Autodesk\\Maya2018\\bin\\maya.exe";

        /// <summary>
        /// Ends with a backslash, so a file name can be appended directly to form a full path.
        /// </summary>
        public string outputPath = "C:\\renderOutput\\";
    }
}
