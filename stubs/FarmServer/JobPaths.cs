using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DataTransfer;

namespace FarmServer
{
    /// <summary>
    /// The user's jobs: saving, listing and the job menu.
    /// </summary>
    public partial class Server
    {
        private void JobRoutes()
        {
            routes["Job/Client_Get_New_Jobid"] = c =>
            {
                int id = Interlocked.Increment(ref lastJobId);
                c.State.Reserved.Add(id);
                return "jobid=" + id;
            };
            routes["Job/Save_Job"] = c => Store(c, Read<JobInfo>(c["jobstring"]), Interlocked.Increment(ref lastJobId));
            routes["Job/Save_Job_and_upload_temp"] = SaveWithUpload;
            routes["Job/Get_JobList"] = c => Obj(Listed(c, j => !j.isDeleted));
            routes["Job/Get_Deleted_JobList"] = c => Obj(Listed(c, j => j.isDeleted));
            routes["CosUpload/Get_UploadJobList"] = c => Obj(Listed(c, j => !j.isDeleted && j.FileUploadedList.Count > 0 && !j.IsUploadToCosComplete));
            routes["Job/startJob"] = c =>
            {
                JobInfo job = c.State.Job(c.Int("id"));
                if (job == null)
                {
                    return Fail;
                }
                job.isPause = false;
                return string.IsNullOrWhiteSpace(job.JobStatus_text) ? "等待渲染" : job.JobStatus_text;
            };
            routes["Job/pauseJob"] = c => Change(c, "id", j => j.isPause = true);
            routes["Job/deleteJob"] = c => Change(c, "id", j => j.isDeleted = true);
            routes["Job/startUpLoad"] = c => Change(c, "id", j => j.IsUploadPause = false);
            routes["Job/pauseUpLoad"] = c => Change(c, "id", j => j.IsUploadPause = true);
            routes["Job/startDownLoad"] = c => Change(c, "id", j => j.isDownloadPause = false);
            routes["Job/pauseDownLoad"] = c => Change(c, "id", j => j.isDownloadPause = true);
            routes["Job/changeDownloadPath"] = c => Change(c, "id", j => j.UserOutputPath = c["newPath"], "newPath");
            routes["Job/changeProjectName"] = c => Change(c, "id", j => j.Project_name = c["newName"], "newName");
            routes["Job/changeRemarks"] = c => Change(c, "id", j => j.remarks = c["newremarks"], "newremarks");
            routes["Job/Server_Confirm_Demo2"] = c => Change(c, "jobid", j => j.IsDemoConfirm = true);
            routes["Job/Set_UploadToCosComplete"] = c => Change(c, "jobid", j =>
            {
                j.IsUploadToCosComplete = true;
                j.JobStatus_text = "上传完毕";
            });
            routes["Job/Get_upload_temp_lost_exist"] = c =>
            {
                JobInfo job = c.State.Job(c.Int("jobid"));
                return job == null ? Fail : Obj(new MapList_Temp { LostMapList = job.LostMapList, ExitMapList = job.ExitMapList, FileUploadedList = job.FileUploadedList });
            };
            routes["Job/Get_need_upload"] = c =>
            {
                JobInfo job = c.State.Job(c.Int("jobid"));
                if (job == null)
                {
                    return Fail;
                }
                if (job.FileUploadedList.Count == 0)
                {
                    return "";
                }
                return Obj(new upload_temp_cos_upload { uploadList = Get(c.State.JobBlocks, job.id), FileUploadedList = job.FileUploadedList });
            };
        }

        /// <summary>
        /// Stores the job under the job id the client reserved with Client_Get_New_Jobid.
        /// </summary>
        private string SaveWithUpload(Call c)
        {
            JobInfo job = Read<JobInfo>(c["jobstring"]);
            if (!c.State.Reserved.Remove(job.id) && !c.State.Jobs.ContainsKey(job.id))
            {
                return Fail;
            }
            if (job.FileUploadedList != null && job.FileUploadedList.Count > 0)
            {
                // The client's upload loop only takes jobs that may upload.
                job.Can_Upload = true;
            }
            return Store(c, job, job.id);
        }

        private string Store(Call c, JobInfo job, int id)
        {
            job.id = id;
            job.UserName = c.User;
            job.FileUploadedList = job.FileUploadedList ?? new Dictionary<string, OneFileUploaded>();
            job.LostMapList = job.LostMapList ?? new List<string>();
            job.ExitMapList = job.ExitMapList ?? new List<string>();
            job.jobinfo_details = job.jobinfo_details ?? new JobInfo_details();
            foreach (OneFileUploaded file in job.FileUploadedList.Values)
            {
                file.jobid = id;
            }
            c.State.Jobs[id] = job;
            c.State.StoredAt[id] = DateTime.Now;
            return "ok";
        }

        /// <summary>
        /// The user's jobs that match and were active within the posted "days", newest first.
        /// </summary>
        private List<JobInfo> Listed(Call c, Func<JobInfo, bool> match)
        {
            int days = c.Int("days");
            DateTime since = DateTime.Now.AddDays(-(days < 0 ? 30 : days));
            double balance = Balance(c.User);
            List<JobInfo> jobs = c.State.Jobs.Values.Where(j => match(j) && c.State.Active(j) >= since).OrderByDescending(j => j.id).ToList();
            foreach (JobInfo job in jobs)
            {
                job.Userbalance = balance;
            }
            return jobs;
        }

        /// <summary>
        /// Applies change to the user's job named by the idField; "fail" for another id, or when
        /// a required text field is blank.
        /// </summary>
        private static string Change(Call c, string idField, Action<JobInfo> change, string required = null)
        {
            JobInfo job = c.State.Job(c.Int(idField));
            if (job == null || (required != null && string.IsNullOrWhiteSpace(c[required])))
            {
                return Fail;
            }
            change(job);
            return "ok";
        }
    }
}
