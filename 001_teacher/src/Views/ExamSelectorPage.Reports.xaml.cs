/*
 * Handles taps on the exam selector page that play a student's personality report. Both report
 * handlers first show a loading dialog and request storage permission. They then play a cached
 * report or download one from the server and play it. The exam handler falls back to a popup
 * saying the report is being generated. For one login type, that handler first waits on a
 * half-hour result upload started by QueryHalfHourTesting through a shared TaskCompletionSource.
 * Failures close the loading dialog, show a toast, log the exception and record an analytics
 * entry.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using framework.api;
using framework.model;
using teacher.module;
using teacher.module.DAO;
using teacher.module.Dialogs;
using teacher.module.Extensions;
using teacher.module.Log;
using teacher.module.Plugins;
using teacher.PageModels;
using EventCode = framework.model.EventCode;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExamSelectorPage
    {
        #region  构造函数

        public ExamSelectorPage()
        {
            // Builds the controls declared in this page's XAML; it must run before any handler
            // touches them.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Plays the cached report if one exists, otherwise the server's report, otherwise shows
        /// the generating popup; any exception, including one from the half-hour upload, ends in
        /// the catch below.
        /// </summary>
        private async void HandleExamReportTapped(object sender, EventArgs e)
        {
            try
            {
                DialogLoading.ShowLoading("获取个人信息中");
                await PermissionModule.TryRequestStoragePermission();
                // 缓存性格报告。
                try
                {
                    // 本地判断，不为0，再请求资料。
                    // 如果为30分钟还不上传，则提示去PC端上传。
                    if (CacheSetting.GetLoginType() == DATA.UserLoginType_No)
                    {
                        // Runs only for the UserLoginType_No login type, before any cache or
                        // server lookup.
                        await TeacherDataModule.TryUploadTeacherData();
                    }

                    // 已测的性格报告资料，直接播放就好了。
                    // 先判断
                    int staus = CacheSetting.GetExamResult();
                    string rootpath = TeacherDataModule.GetCacheExamResultDirPath();
                    if (!string.IsNullOrEmpty(rootpath))
                    {
                        // The play path joins rootpath and txtpath by plain concatenation with no
                        // separator, so txtpath has to be relative to rootpath.
                        string txtpath = TeacherDataModule.GetCacheExamResultTxt(rootpath,PersonCode,PersonName);
                        if (!string.IsNullOrEmpty(txtpath))
                        {
                            // 播放语音视频
                            DialogLoading.CloseLoading();
                            var mp = DependencyService.Get<IMediaPlayer>();
                            mp.PlayTestReport(rootpath + txtpath);
                            // Returning here skips the server query, the popup and closing the
                            // page; the finally still closes the loading dialog.
                            return;
                        }
                    }

                    // 是否需要PC端完成视频上传和生成报告，如果是，则直接提示PC端在生成中。
                    TaskCompletionSource<bool> matchesPeople = new TaskCompletionSource<bool>();

                    // 是否有该学员资料
                    var task = YunApi.QueryStudentReport(CacheSetting.GetSchGuid(), PersonCode);
                    // Result is read only after this await has finished the query.
                    if(await task == ServiceCode.SCCESS)
                    {
                        ReportResult result = task.Result;
                        // A null result and a result with no rows are handled the same way, so the
                        // popup path is reached either way.
                        if(result == null || result.rows.Length <= 0)
                        {
                            if (CacheSetting.GetLoginType() == DATA.UserLoginType_No)
                            {
                                QueryHalfHourTesting(matchesPeople);
                            }
                        }
                        else
                        {
                            // The file URL is the file API host, a slash, and the first row's
                            // filepath; any rows after the first are ignored.
                            string url = NetApi.BestFileApiHost + "/" + result.rows[0].filepath;
                            // 需要生成本地cache目录
                            string cache = TeacherDataModule.GetExamResultCacheDir(PersonName,PersonCode);
                            string filename = TeacherDataModule.GetCacheExamResultTxtFullName(PersonName,PersonCode);
                            
                            // 将服务器文件下载到本地。
                            TeacherDataModule.DownTestingReportZip(url,cache,filename);
                            
                            // 播放语音视频
                            DialogLoading.CloseLoading();
                            var mp = DependencyService.Get<IMediaPlayer>();
                            // Plays the file at the cache directory joined to the file name by
                            // concatenation, the same way the cached case builds its path.
                            mp.PlayTestReport(cache + filename);
                            return;
                        }
                    }
                    else
                    {
                        if (CacheSetting.GetLoginType() == DATA.UserLoginType_No)
                        {
                            QueryHalfHourTesting(matchesPeople);
                        }
                    }

                    // 在生成中
                    if (CacheSetting.GetLoginType() == DATA.UserLoginType_No)
                    {
                        // Waits for QueryHalfHourTesting to complete the source; a failed upload
                        // rethrows here and skips the popup.
                        await matchesPeople.Task;
                    }
                    TeacherUpLoadResultPage page = new TeacherUpLoadResultPage();
                    // Shown whenever no cached or server report was played, including after a
                    // failed query, but not after a failed half-hour upload.
                    page.Tips = $"{PersonName}                                                  正在生成性格报告\n请稍作等待，15分钟左右将完成生成\n完成后学员即可在个人中心直接播放报告。";
                    await Navigation.PushPopupAsync(page);

                    // 关闭当前窗口。
                    OnBackButtonPressed();
                }
                finally
                {
                    // Runs on every exit from the inner block, including the early returns, so the
                    // loading dialog cannot stay open.
                    DialogLoading.CloseLoading();
                }
            }
            catch(Exception ex)
            {
                DialogLoading.CloseLoading();
                Dialog.Toast("获取不到学员的性格报告，请通过PC端点击进行完成测评。");
                
                LogModule.Error(ex);

                AnalyticsModule.TrackLog("获取不到学员的性格报告，请通过PC端点击进行完成测评。"+PersonCode+""+PersonName);
            }
        }

        /// <summary>
        /// Plays the first student returned by the student query; when the query returns no
        /// students, only the loading dialog is closed and the page stays open.
        /// </summary>
        private async void HandleStudentReportTapped(object sender, EventArgs e)
        {
            try
            {
                DialogLoading.ShowLoading("获取个人信息中");
                await PermissionModule.TryRequestStoragePermission();
                // 缓存性格报告。
                try
                {
                    //1：选择期次，2：帐号为空，3：获取性格数据，4：性格报告没结束
                    Task<ServiceCode> btask = YunApi.QueryBeginEnd();
                    // Proceeds when the call succeeds or reports TEST_END; any other code,
                    // including a network failure, is handed to DoNotNetwork and the handler
                    // stops.
                    if (await btask != ServiceCode.SCCESS && btask.Result != ServiceCode.TEST_END)
                    {
                        DialogLoading.CloseLoading();
                        await CommandHelper.DoNotNetwork(btask.Result);
                        return;
                    }
                   
                    // Queries the school's students with 0 as the second argument; any code other
                    // than SCCESS is handled like a network failure.
                    var task = YunApi.QueryStudents(CacheSetting.GetSchGuid(),  0);
                    if (await task != ServiceCode.SCCESS)
                    {
                        DialogLoading.CloseLoading();
                        await CommandHelper.DoNotNetwork(task.Result);
                        return;
                    }

                    // 是否有该学员资料
                    if (task.Result.students.Length > 0)
                    {
                        // Only the first student's report URL is used, and it is downloaded into
                        // the same cache location the exam handler uses.
                        string url = task.Result.students[0].studentreporturl;
                        // 需要生成本地cache目录
                        string cache = TeacherDataModule.GetExamResultCacheDir(PersonName, PersonCode);
                        string filename = TeacherDataModule.GetCacheExamResultTxtFullName(PersonName, PersonCode);

                        // 将服务器文件下载到本地。
                        TeacherDataModule.DownTestingReportZip(url, cache, filename);

                        // 播放语音视频
                        DialogLoading.CloseLoading();
                        var mp = DependencyService.Get<IMediaPlayer>();
                        mp.PlayTestReport(cache + filename);
                        // 关闭当前窗口。
                        OnBackButtonPressed();
                    }
                }
                finally
                {
                    DialogLoading.CloseLoading();
                }
            }
            catch(Exception ex)
            {
                DialogLoading.CloseLoading();
                Dialog.Toast("查询不到学员的性格报告。");
                
                LogModule.Error(ex);

                AnalyticsModule.TrackLog("查询不到学员的性格报告。" + PersonCode + "" + PersonName);
            }
        }

        private void HandleSettingsToolbar(object sender, EventArgs e)
        {
            SettingsPage page = new SettingsPage();
            // The push is not awaited, so the handler returns before navigation finishes.
            Navigation.PushAsync(page);
        }

        /// <summary>
        /// Starts the upload and returns at once; the continuation settles matchesPeople exactly
        /// once on every branch.
        /// </summary>
        private void QueryHalfHourTesting(TaskCompletionSource<bool> matchesPeople)
        {
            // 直接上传半小时内的测评结果。
            var task = BgService.UploadStudentReportHalfHour();
            // The upload's outcome completes matchesPeople, which the tap handler awaits before it
            // shows the waiting popup; a failure there ends in the handler's catch.
            task.ContinueWith(result =>
            {
                if (result.IsFaulted)
                {
                    // Passes on the upload's inner exception, so the awaiting handler sees it
                    // directly rather than as an AggregateException.
                    matchesPeople.SetException(result.Exception.InnerException);
                    return;
                }
                ServiceCode code = result.Result;
                if (code == ServiceCode.NOT_NETWORK)
                {
                    // NOT_NETWORK and STROAGE_NOT_RECORD only add a log line; like any other
                    // non-success code, they still fall through to the exception below.
                    LogModule.Error("杯赛暂不开启性格报告的查询。");
                }
                else if (code == ServiceCode.STROAGE_NOT_RECORD)
                {
                    LogModule.Error("杯赛暂不开启性格报告的查询。");
                }
                else if (code != ServiceCode.SCCESS)
                {

                }
                else
                {
                    matchesPeople.SetResult(true);
                    return;
                }
                // For example, a NOT_NETWORK code ends up here as an InvalidOperationException
                // whose message is that code's name, which the tap handler catches and turns into
                // a toast.
                matchesPeople.SetException(new InvalidOperationException(code.ToString()));
            });
        }
    }
}
