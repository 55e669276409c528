/*
 * Plain data classes that describe render jobs, per-task status, render machines, users and
 * download entries; they are auto-properties only, with constructors only on JobInfo and Myuser.
 * The JobInfo constructor is where defaults are filled in. It builds a fresh JobInfo_details and
 * empty lists, so code that creates a job can append frames and plugins at once. Pcd and P hold
 * the same machine fields, and P adds timing and status fields. No class checks its values:
 * strings, numbers and lists are kept exactly as set.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer
{
    //传输任务
    public class _myjoblist
    {
        /// <summary>
        /// Bundles one JobInfo with a country string and a _myextmysql record. The class sets no
        /// defaults, so each member stays null until assigned.
        /// </summary>
        public JobInfo jinfo { get; set; }
        public string country { get; set; }
        public _myextmysql extmysql { get; set; }//附赠帐号
    }

    /// <summary>
    /// One record per task. Times, frame and thread count are kept as strings, while failures,
    /// memory and disk figures are doubles, so any parsing of the time strings is up to the code
    /// that reads them.
    /// </summary>
    public class TaskDetail
    {
        public string Taskid { get; set; }
        public string Rendererid { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Frame { get; set; }
        public string Threads { get; set; }
        public double Failures { get; set; }
        public double TotalCPURam { get; set; }
        public double UsedCPURam { get; set; }
        public double TotalGPURam { get; set; }
        public double UsedGPURam { get; set; }
        public double DiskCapacity { get; set; }
        public double DiskUsed { get; set; }
        public double FreeStorageCapacity { get; set; }
        public string TaskStatus { get; set; }
    }
    public partial class JobInfo_details
    {
        public string Batch_upload_host_path { get; set; }
        public string Batch_upload_plugin { get; set; }
        /// <summary>
        /// These three plugin lists are created empty by the JobInfo constructor. A JobInfo_details
        /// built on its own starts with them null.
        /// </summary>
        public List<string> Plugin_RenderingItem { get; set; }
        public List<String> Plugin_Scarlet_RenderingItem { get; set; }
        public List<string> Plugin_Vray_RenderingItem { get; set; }

        public string SenceFileFile_Url { get; set; }
        public string User_output_path { get; set; }
//安装插件用
        public string pluginpath { get; set; }
        public string pluginname { get; set; }
        public string pluginversion { get; set; }
        /// <summary>
        /// Unlike the plugin lists above, rendererList is not created by the JobInfo constructor
        /// and stays null until assigned.
        /// </summary>
        public List<string> rendererList { get; set; }
    }
    public partial class JobInfo
    {

        public string debug_info { get; set; }
        public string user_nickname { get; set; }
        public string client_mac_address { get; set; }
        public string Remote_ip_addr { get; set; }
        public string Remote_host_name { get; set; }
        public string client_version { get; set; }
        /// <summary>
        /// FirstRenderTime is a non-nullable DateTime, so "not yet rendered" can only be told apart
        /// by the constant the constructor puts here.
        /// </summary>
        public DateTime FirstRenderTime { get; set; }
        public string _id { get; set; }

        public int Error_count { get; set; }
        public string Errors { get; set; }
        public string InstanceType { get; set; }
        public bool IsCafeInCrowd { get; set; }

        public bool IsExpress { get; set; }
        public bool IsTeamRender { get; set; }
        public string JobLastStatus { get; set; }
        public int JobPriority { get; set; }
        public int Job_Renderer_id { get; set; }
        public int Job_user_id { get; set; }
        public int PendingStatus { get; set; }
        public decimal Points { get; set; }
        public decimal PointsEarned { get; set; }
        public int PrepaidTime { get; set; }
        /// <summary>
        /// Money and time figures use mixed types: Price is long, RealCost is int, and the other
        /// costs are decimal. Sums that mix them come out as decimal, and writing a decimal back
        /// into Price or RealCost needs an explicit cast.
        /// </summary>
        public long Price { get; set; }
        public string ProcessList { get; set; }
        public int RealCost { get; set; }
        public decimal RenderCost { get; set; }
        public decimal Total_Cost { get; set; }
        public decimal Total_Minutes { get; set; }

        public string availabilityzone { get; set; }
        public string email_address { get; set; }

        public bool timeExhausted { get; set; }




        /// <summary>
        /// Fills defaults so a fresh job is usable at once. The submit handlers call DemoFrames.Add
        /// and jobinfo_details.Plugin_renderer.Add straight after construction, which works only
        /// because those lists are created here.
        /// </summary>
        public JobInfo()
        {
            //设置默认值
            _id = "";
            Frame_Range = "1,1";
            JobPriority = 500000;
            Error_count = 0;
            Remote_ip_addr = "未上传";
            // Both times start at the same fixed constant, which is earlier than any current clock
            // time, so a comparison against DateTime.Now always finds them in the past.
            FirstRenderTime = new DateTime(1972, 4, 10);
            LastActiveTime = new DateTime(1972, 4, 10);
            PointsEarned = 0;
            PrepaidTime = 0;
            Price = 0;
            timeExhausted = false;
            // The details object and four of its lists are created here; any list not listed stays
            // null.
            jobinfo_details = new JobInfo_details();
            jobinfo_details.Plugin_renderer = new List<string>();
            jobinfo_details.Plugin_Scarlet_RenderingItem = new List<String>();
            jobinfo_details.Plugin_Vray_RenderingItem = new List<string>();
            jobinfo_details.Plugin_RenderingItem = new List<string>();

            DemoFrames = new List<int>();
            JobLastStatus = "";
            // The submit handlers assign this same JobType string again, so the default and their
            // value agree.
            JobType = "人工渲染";//3dmax，maya，AE,程序接的活，多过程作业，人工渲染
        }
    }
    //渲染机

    public class Pcd
    {
        /// <summary>
        /// Every machine field, including RAM, bitness and disk number, is a string; only
        /// PC_CommisionRate is a double.
        /// </summary>
        public string PC_MachineKey { get; set; }
        public string PC_machinetype { get; set; }
        public string PC_machineclass { get; set; }
        public string PC_Cpu { get; set; }
        public string PC_Bit { get; set; }
        public string PC_Ram { get; set; }
        public string PC_OS { get; set; }
        public string PC_User { get; set; }
        public string PC_IPAddress { get; set; }
        public string PC3dsMaxEnv { get; set; }
        public string PC_VRayEnv { get; set; }
        public string Pc_MayaEnv { get; set; }
        public string Pc_UDNEnv { get; set; }
        public string Pc_CoronaEnv { get; set; }
        public string Pc_YeBiEnv { get; set; }
        public string PC_Hostname { get; set; }
        public string PC_DiskDriver { get; set; }
        public double PC_CommisionRate { get; set; }
        public string Pc_CpuPowerManagerConfig { get; set; }
        public string Pc_GpuPowerManagerConfig { get; set; }
        public string Pc_FrequencyLockerConfig { get; set; }
        public string Pc_RenderBat { get; set; }
        public string Pc_GraphicDriver { get; set; }
        public string Pc_DiskNumber { get; set; }
    }
    /// <summary>
    /// P carries every Pcd field under the same names and types, plus LastRenderTime, CreateTime,
    /// IsWorking and iscore. The classes share no base type, so moving data between them means
    /// copying member by member.
    /// </summary>
    public class P
    {
        public string PC_MachineKey { get; set; }
        public string PC_machinetype { get; set; }
        public string PC_machineclass { get; set; }
        public string PC_Cpu { get; set; }
        public string PC_Bit { get; set; }
        public string PC_Ram { get; set; }
        public string PC_OS { get; set; }
        public string PC_User { get; set; }
        public string PC_IPAddress { get; set; }
        public string PC3dsMaxEnv { get; set; }
        public string PC_VRayEnv { get; set; }
        public string Pc_MayaEnv { get; set; }
        public string Pc_UDNEnv { get; set; }
        public string Pc_CoronaEnv { get; set; }
        public string Pc_YeBiEnv { get; set; }
        public string PC_Hostname { get; set; }
        public string PC_DiskDriver { get; set; }
        public double PC_CommisionRate { get; set; }
        public string Pc_CpuPowerManagerConfig { get; set; }
        public string Pc_GpuPowerManagerConfig { get; set; }
        public string Pc_FrequencyLockerConfig { get; set; }
        public string Pc_RenderBat { get; set; }
        public string LastRenderTime { get; set; }
        public string CreateTime { get; set; }

        /// <summary>
        /// IsWorking is a string while iscore is a bool, so any test on IsWorking compares text.
        /// </summary>
        public string IsWorking { get; set; }
        public string Pc_GraphicDriver { get; set; }
        public string Pc_DiskNumber { get; set; }
        public bool iscore { get; set; }
    }

    public class Myuser
    {
        public string _id { get; set; }
        public string AlipayId { get; set; }
        public double Balance { get; set; }
        public double CashBalance { get; set; }
        public string Country { get; set; }
        public string Email { get; set; }
        public bool EmailIsVerified { get; set; }
        public string NickName { get; set; }
        public bool PhoneIsVerified { get; set; }
        public string Token { get; set; }
        public string UserKey { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string CellNo { get; set; }
        public string qq { get; set; }
        public string rqq { get; set; }
        public string skype { get; set; }

        public Myuser()
        {//设置默认值

            CashBalance = 0;
        }
    }
    /// <summary>
    /// Three plain strings with no defaults; _myjoblist.extmysql holds one of these.
    /// </summary>
    public class _myextmysql
    {  //mysql 注册用
        public string name { get; set; }
        public string pass { get; set; }
        public string ori { get; set; }
    }

    public partial class DownloadList
    {
        /// <summary>
        /// Batch_upload_host_path here is a list of strings, while the JobInfo_details member of
        /// the same name is a single string, so values cannot be assigned across directly.
        /// </summary>
        public List<string> Batch_upload_host_path { get; set; }
        public string _id { get; set; }
        public string email { get; set; }
        public string missionid { get; set; }
        public string taskid { get; set; }
        public string cosurl { get; set; }
        public string secretKey { get; set; }
        public string secretId { get; set; }
        public string outputBucket { get; set; }
        public string outputpath { get; set; }
        public string region { get; set; }

    }
}
