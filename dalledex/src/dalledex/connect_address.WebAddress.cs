/*
 * Holds the server endpoint addresses the client calls. Each address is built once, at type
 * initialization, by joining a base address from the app settings with a path. Because the fields
 * are computed only once, a later change to the configuration does not update them.
 */
using System.Configuration;

namespace dalledex
{
    static partial class connect_address
    {
        /// <summary>
        /// These two bases must stay declared above every field that uses them. Static initializers
        /// run in text order, so moving them down would join null and leave only the bare path.
        /// </summary>
        private static string web_address2 = ConfigurationManager.AppSettings["web_address2"];
        private static string web_address = ConfigurationManager.AppSettings["web_address"];
       

        public static string login = web_address + "Account/Login2";
        /// <summary>
        /// The file-list endpoints built from web_address2 (GetFilelist, RemoveFilelist,
        /// RenameFilelist, CreateForderlist, MoveFilelist2) can point at a different host from the
        /// rest.
        /// </summary>
        public static string GetFilelist = web_address2 + "File2/GetFilelist";
        public static string Add_Driver = web_address + "File2/Add_Driver";
        public static string Get_Driver = web_address + "File2/Get_Driver";
        /// <summary>
        /// register is read as a complete address from the settings, with no base joined to it.
        /// </summary>
        public static string register = ConfigurationManager.AppSettings["register"];
        /// <summary>
        /// The uploader and file manager addresses are fixed literals and ignore both configured
        /// bases.
        /// </summary>
        public static string web_uploader = "http://www.baidu.com";
        public static string web_file_manager = "http://www.baidu.com";
        public static string uploadfile = web_address + "api/Upload_winform";
        public static string ClientWriteUploadList = web_address + "CosUpload/ClientWriteUploadList";
        public static string ClientWriteUploadList_and_UploadTemp = web_address + "CosUpload/ClientWriteUploadList_and_UploadTemp";
        public static string Get_CosfileCount_inJobList= web_address + "CosUpload/Get_CosfileCount_inJobList";
        public static string Get_CosfileInfo_inDownLoadList= web_address + "CosUpload/Get_CosfileInfo_inDownLoadList";



        public static string RemoveFilelist = web_address2  + "File2/RemoveFilelist";
        public static string RenameFilelist = web_address2  + "File2/RenameFilelist";
        public static string CreateForderlist = web_address2  + "File2/CreateForderlist";
        public static string MoveFilelist2 = web_address2 + "File2/MoveFilelist2";

        public static string AddZipList = web_address + "File2/AddZipList";
        public static string GetZipList = web_address + "File2/GetZipList";
        public static string RemoveZipList = web_address + "File2/RemoveZipList";
        /// <summary>
        /// Job management endpoints under the "Job/" path of the main base address.
        /// </summary>
        public static string Save_Job = web_address + "Job/Save_Job";
        public static string Get_JobList = web_address + "Job/Get_JobList";
        public static string Get_UploadJobList = web_address + "CosUpload/Get_UploadJobList";
        public static string Get_Deleted_JobList = web_address + "Job/Get_Deleted_JobList";
        public static string startJob = web_address + "Job/startJob";
        public static string pauseJob = web_address + "Job/pauseJob";
        public static string deleteJob = web_address + "Job/deleteJob";
        /// <summary>
        /// startDownLoad, pauseDownLoad, startUpLoad and pauseUpLoad reply with the plain text "ok"
        /// on success, and the job-list menu handlers check for exactly that string.
        /// </summary>
        public static string startDownLoad = web_address + "Job/startDownLoad";
        public static string pauseDownLoad = web_address + "Job/pauseDownLoad";
        public static string changeDownloadPath = web_address + "Job/changeDownloadPath";
        public static string changeProjectName = web_address + "Job/changeProjectName";
        public static string changeRemarks = web_address + "Job/changeRemarks";
        /// <summary>
        /// These two endpoints sit under "CosUpload/" and not under "Job/", like the other
        /// upload-list calls.
        /// </summary>
        public static string Add_downloaded_mark = web_address + "CosUpload/Add_downloaded_mark";
        public static string reDownload = web_address + "CosUpload/reDownload";

        /// <summary>
        /// Upload-side job endpoints. Some of them sit under "CosUpload/" and others under "Job/",
        /// so check the path before changing the base.
        /// </summary>
        public static string Get_need_upload = web_address + "Job/Get_need_upload";
        public static string Set_UploadToCosComplete = web_address + "Job/Set_UploadToCosComplete";
        public static string Save_Job_and_upload_temp = web_address + "Job/Save_Job_and_upload_temp";
        public static string Get_upload_temp_lost_exist = web_address + "Job/Get_upload_temp_lost_exist";
        public static string ClientGetUploadList = web_address + "CosUpload/ClientGetUploadList";
        public static string pauseUpLoad = web_address + "Job/pauseUpLoad";
        public static string startUpLoad = web_address + "Job/startUpLoad";
        public static string Server_Confirm_Demo2 = web_address + "Job/Server_Confirm_Demo2";

        /// <summary>
        /// Job id, mail and balance endpoints, all on the main base address.
        /// </summary>
        public static string Client_Get_New_Jobid= web_address + "Job/Client_Get_New_Jobid";
        public static string clinet_get_mail_text = web_address + "Job/clinet_get_mail_text";
        public static string add_mail_text2= web_address + "Job/add_mail_text2";
        public static string client_has_new_mail = web_address + "Job/client_has_new_mail";

        public static string getUserbalance = web_address + "Job/getUserbalance";

    }
}
