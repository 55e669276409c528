using System.Configuration;

namespace dalledex
{
    /// <summary>
    /// Server endpoints. Each one is the root plus a path, so root must end with "/". These are
    /// static fields and not constants, so they are evaluated once when the class is first used,
    /// and later changes to root do not affect them.
    /// </summary>
    public static partial class connect_address
    {
        //服务根目录
        public static string root = ConfigurationManager.AppSettings["root"];

        //退出客户端命令。
        public static string quit = root + "Quit";



        /// <summary>
        /// Initializers in this part run top to bottom, so root is set before this line reads it.
        /// If root were moved below, these fields would be built from a null root and hold only
        /// their path, such as "LogoutFromDesktopClient". A missing "root" setting gives the same
        /// result, because concatenating null adds nothing. The language sets no such order across
        /// the parts of a partial class.
        /// </summary>
        public static string logout = root + "LogoutFromDesktopClient";

        //下载文件
        public static string Download = root + "static/OutputMaps/";

        public static string submit = root + "Submit";

        public static string get_maya_version = root + "GetMayaVersion";

        public static string get_vray_version = root + "GetVrayVersion";

        public static string get_mainfile_info = root + "GetMainfileInfo";

        public static string DeleteOneJob = root + "DeleteOneJob";

        public static string get_convert_version = root + "GetConvertVersion";

        public static string framesTojob = root + "FramesToJob";

        /// <summary>
        /// The path "VideoTrans" does not follow the field name, so go by the string when matching
        /// a server route.
        /// </summary>
        public static string video_submit = root + "VideoTrans";

        /// <summary>
        /// ModifyJobPriority here and ChangeJobPriority in changeJobPriority are two different
        /// paths, though the field names differ only by "Job".
        /// </summary>
        public static string changePriority = root + "ModifyJobPriority";

        public static string ForceSuspend = root + "ForceSuspend";

        public static string ForceRestart = root + "ForceRestart";

        public static string get_uploaded_state = root + "get_uploaded_state";
        /// <summary>
        /// This is a separate path, not get_uploaded_state with a suffix added at call time.
        /// </summary>
        public static string get_uploaded_state_fix = root + "get_uploaded_state_fix";


        public static string get_empty_files = root + "getEmptyFiles";
        //download
        public static string get_reference_maya = root + "download/refermaya/";

        public static string RenameJob = root + "RenameJob";


        public static string changeProcessShow = root + "changeProcessShow";

        public static string getUserJobs = root + "getUserJobs";
        /// <summary>
        /// Endpoint path segments differ in case and style, for example "get_UserJobsDistributed"
        /// and "getUserJobs". They must be kept exactly as the server expects.
        /// </summary>
        public static string getUserJobsDistributed = root + "get_UserJobsDistributed";
        public static string getUserJobsDone = root + "get_UserJobsDone";
        public static string getJobbySearch = root + "Get_JobbySearch";

        public static string getAllProjects = root + "getAllProjects";
        public static string getUserProjects = root + "getUserProjects";
        public static string editProject = root + "editProject";
        public static string deleteOneProject = root + "deleteOneProject";
        public static string addOneProject = root + "addOneProject";

        public static string DownloadFileInfo = root + "DownloadFileInfo";
        public static string DownloadOneJob = root + "DownloadOneJob";

        //download
        public static string DownLoadNoUnzip = root + "DownLoadNoUnzip";
        /// <summary>
        /// The "_cos" and "_oss" variants sit next to their plain forms as separate endpoints, and
        /// callers pick one.
        /// </summary>
        public static string DownLoadNoUnzip_cos = root + "DownLoadNoUnzip_cos";

        /// <summary>
        /// The path writes "TinyChain" with a capital C while the field writes "Tinychain". Only
        /// the string reaches the server, so renaming the field changes nothing that is sent.
        /// </summary>
        public static string DownLoadInTinychain = root + "DownLoadInTinyChain";
        public static string DownLoadInTinychain_cos = root + "DownLoadInTinyChain_cos";

        /// <summary>
        /// Field and path differ here: repair_backups sends "RepairFailedMap", while the three
        /// fields below send their own names in PascalCase.
        /// </summary>
        public static string repair_backups = root + "RepairFailedMap";
        public static string alllost = root + "AllLost";
        public static string clearlost = root + "ClearLost";
        public static string repair_state = root + "RepairState";

        //判断用户目录是否为空
        public static string userDownload = root + "UserDownload";
        public static string userDownload_cos = root + "userDownload_cos";
        // 请求重启渲染器
        public static string restartSolver = root + "Restart_Solver";
        // 查询是否在渲染器表中 
        public static string needSolver = root + "Need_Solver";

        // 删除任务中的场景
        public static string deleteOneFile = root + "deleteOneFile";

        //下载某个exe
        public static string reDownLoadExe = root + "reDownLoadExe";

        //下载进程中修改排队位置
        public static string changeInsertOrder = root + "changeInsertOrder";
        public static string changedownloadbefore = root + "changedownloadbefore";

        //下载进程中的返回下载路径
        public static string getJobinDLlist = root + "getJobinDLlist";

        /// <summary>
        /// This is a distinct endpoint from getJobinDLlist; both are complete strings, and neither
        /// is built from the other.
        /// </summary>
        public static string getJobinDLlist_complete = root + "getJobinDLlist_complete";

        //弹窗打开时候重置弹窗状态
        public static string resetJobInfoinDLlist = root + "resetJobInfoinDLlist";
        public static string get_ScanFiles = root + "get_ScanFiles";

        // 重启渲染节点
        public static string restartJob = root + "JobAllFrame_repair";

        //查询prerender帧列表
        public static string Get_FrameShow = root + "Get_FrameShow";

        //提交exe帧
        public static string Submit_FomExe = root + "Submit_FromExe";

        //重启文件中某一帧
        public static string Restart_FomExe = root + "Restart_FromExe";

        //文件列表
        public static string get_jobFile = root + "get_jobFile";

        public static string get_jobFile_anim = root + "get_jobFile_anim";

        //删除文件中的某个帧
        public static string delete_frame = root + "delete_frame";
        //返回工程状态
        public static string get_file_info = root + "get_file_info";


        //在创建工程的时候提交工程入库
        public static string create_jobFile = root + "create_jobFile";

        //获取项目的大小和文件大小
        public static string get_size = root + "get_size";

        public static string changeOutPath = root + "changeOutPath";

        public static string changeThread_num = root + "changeThread_num";

        public static string Reconnect_Cloud = root + "Reconnect_Cloud";

        /// <summary>
        /// Its mixed casing is part of the path and is sent exactly as written.
        /// </summary>
        public static string testDownLoadinDAta = root + "testDownLoadinDAta";
        public static string Get_JobMonitorList = root + "Get_JobMonitorList";
        public static string Get_JobMonitorDone = root + "Get_JobMonitorDone";

        /// <summary>
        /// From here to get_task_info each path equals its field name, so the field name alone
        /// finds the server route.
        /// </summary>
        public static string is_balance_enough = root + "is_balance_enough";
        public static string get_tasks = root + "get_tasks";
        public static string start_distribute = root + "start_distribute";
        public static string get_task_frames = root + "get_task_frames";
        public static string del_task = root + "del_task";
        public static string reload_task = root + "reload_task";
        public static string stop_distribute = root + "stop_distribute";
        public static string get_task_info = root + "get_task_info";


        /// <summary>
        /// is_oss and initial_oss_path are plain endpoints like the rest; nothing in this class
        /// links them to the "_oss" download variant below.
        /// </summary>
        public static string is_oss = root + "is_oss";
        public static string get_task_files = root + "get_task_files";
        //修改优先级
        public static string changeJobPriority = root + "ChangeJobPriority";

        //重建工程
        public static string create_jobFile_op = root + "create_jobFile_op";

        //初始化oss path
        public static string initial_oss_path = root + "initial_oss_path";

        //oss 下载
        public static string DownLoadNoUnzip_oss = root + "DownLoadNoUnzip_oss";
        public static string downloadmacfiles = root + "downloadmacfiles";

        public static string reDownloadOutByLinux = root + "reDownloadOutByLinux";
        public static string UploadedOut = root + "UploadedOut";


        /// <summary>
        /// Field names from here to get_charge_list match their paths exactly.
        /// </summary>
        public static string get_panel_info = root + "get_panel_info";
        public static string change_date = root + "change_date";
        public static string get_coin_info = root + "get_coin_info";

        public static string submit_coin = root + "submit_coin";
        public static string get_charge_list = root + "get_charge_list";

        public static string get_Merge_list = root + "get_Merge_list";

        //获取server端目前版本
        public static string get_servers = root + "get_servers";

        /// <summary>
        /// Like every field here it is public and writable, so code elsewhere can replace one
        /// endpoint without changing root or the others.
        /// </summary>
        public static string changeCPU = root + "changeCPU";
    }
}
