/*
 * Runs the form's single-video download view: it checks the inputs, fetches video info, picks
 * matching download and convert qualities, and downloads and converts on a worker thread. The
 * current video's info lives in simpleDVInfo[0]. Click handlers fill it in, and
 * downloadInSimpleView reads it. simpleDownload.stopDownload is shared between the Abort button
 * and the worker. The worker checks it to tell a user abort from a real failure, and it resets the
 * flag when it finishes. The public callbacks and the worker use Invoke for every progress-bar
 * change, and for their message-box text, so the UI is updated on its own thread.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using ExtendedDotNET.Controls;
using System.Drawing;
using System.Diagnostics;
using System.Net;
using System.Xml;
using Microsoft.Win32;
using System.Text;

namespace Tube_Downloader
{
    public partial class FormMain
    {
        /// <summary>
        /// Looks up dq in a fixed list ordered from highest to lowest quality, then walks down from
        /// that point and returns the first quality whose display text is an item of cb. It never
        /// picks a higher quality than dq. For example, with dq HD1080 and items only for HQ480 and
        /// L240, start is 1, HD720 is absent, and HQ480 is returned. It returns nullDQ if dq is not
        /// in the list or nothing at or below it is offered.
        /// </summary>
        private VideoDownloadYouTube.downloadQualityStruct getAvailableQualityFromComboBox(VideoDownloadYouTube.downloadQualityStruct dq, ComboBox cb) {
            VideoDownloadYouTube.downloadQualityStruct[] qualities = new VideoDownloadYouTube.downloadQualityStruct[] {
                VideoDownloadYouTube.downloadQualityStruct.HD4096,
                VideoDownloadYouTube.downloadQualityStruct.HD1080,
                VideoDownloadYouTube.downloadQualityStruct.HD720,
                VideoDownloadYouTube.downloadQualityStruct.HQ480,
                VideoDownloadYouTube.downloadQualityStruct.Default360,
                VideoDownloadYouTube.downloadQualityStruct.L240
            };
            // -1 marks "dq not found" and stays -1 if no qualityID matches.
            int start = -1;
            for (int i = 0; i < qualities.Length; i++) {
                if (qualities[i].qualityID == dq.qualityID) {
                    start = i;
                    break;
                }
            }
            if (start < 0)
                return VideoDownloadYouTube.downloadQualityStruct.nullDQ;
            // Starts at dq's own position, so the requested quality wins when it is present.
            for (int i = start; i < qualities.Length; i++) {
                if (cb.Items.Contains(createDQComboBoxText(qualities[i])))
                    return qualities[i];
            }
            return VideoDownloadYouTube.downloadQualityStruct.nullDQ;
        }
        
        /// <summary>
        /// Limits the convert quality code to the ones allowed for low download qualities.
        /// Default360 and HQ480 allow only "Q2" or "Q4", and anything else becomes "Q2". L240
        /// allows only "Q3" or "Q4", and anything else becomes "Q3". For example, HQ480 with "Q1"
        /// returns "Q2". Every other download quality returns initialConvertQuality unchanged.
        /// </summary>
        private string getAvailableQualityForConvert(VideoDownloadYouTube.downloadQualityStruct dq, string initialConvertQuality) {
            if (dq.qualityID == VideoDownloadYouTube.downloadQualityStruct.Default360.qualityID || dq.qualityID == VideoDownloadYouTube.downloadQualityStruct.HQ480.qualityID) {
                if (initialConvertQuality != "Q2" && initialConvertQuality != "Q4")
                    return "Q2";
            }
            else if (dq.qualityID == VideoDownloadYouTube.downloadQualityStruct.L240.qualityID) {
                if (initialConvertQuality != "Q3" && initialConvertQuality != "Q4")
                    return "Q3";
            }
            return initialConvertQuality;
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            // The forms are repainted only when the settings dialog is confirmed with OK.
            if (settingsWindow.ShowDialog() == DialogResult.OK) {
                paintApplicationForms();
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            Help help;
            string s = "";
            // The help file is chosen by the current translation language. If it does not exist, s
            // stays empty, and the Help window gets an empty path plus the translated "help file
            // not found" text.
            if (File.Exists(Application.StartupPath + "\\Languages\\help-" + appSettings.translate.lang + ".ini")) {
                s = Application.StartupPath + "\\Languages\\help-" + appSettings.translate.lang + ".ini";
            }
            help = new Help(s, appSettings.translate.translateMessage("help file not found"));
            help.Owner = this;
            help.ShowDialog();
        }

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            // Builds a three-line text from the assembly's product name, version and company, with
            // the labels translated.
            String s = Application.ProductName + Environment.NewLine;
            s += appSettings.translate.translateMessage("version") + ": ";
            s += Application.ProductVersion + Environment.NewLine;
            s += appSettings.translate.translateMessage("company") + ": ";
            s += Application.CompanyName + Environment.NewLine;
            MessageBox.Show(this, s, buttonAbout.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns true only when compareVersion is newer than version, comparing dot-separated
        /// numbers left to right. The "else return false" binds to the inner if. Per component, a
        /// larger compareVersion part returns true and a smaller one returns false. An equal part
        /// continues only if compareVersion has more parts. Example: "1.2.3" against "1.3" gives
        /// true at the second part, while "1.2.3" against itself gives false at the last part. If
        /// version runs out of parts first, the loop ends and returns false. A part that is not a
        /// number makes Convert.ToInt32 throw FormatException.
        /// </summary>
        private bool isNewVersion(string version, string compareVersion)
        {
            string cmpv = compareVersion;
            foreach (string part in version.Split('.'))
            {
                if (cmpv.Split('.').Length > 0 && Convert.ToInt32(cmpv.Split('.')[0]) <= Convert.ToInt32(part))
                    if (cmpv.Split('.').Length > 1 && Convert.ToInt32(cmpv.Split('.')[0]) == Convert.ToInt32(part))
                        cmpv = cmpv.Substring(cmpv.Split('.')[0].Length + 1);
                    else return false;
                else
                    return true;
            }
            return false;
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // The response is only fetched inside the try, so network and parsing failures end up
            // in the log instead of reaching the user.
            WebRequest webRequest = WebRequest.Create("http://updates.example/updates/youtubedownloader.xml");
            try
            {
                // Defaults to the running version, so if the feed has no latest_version element,
                // isNewVersion compares equal versions and reports no update.
                string latestVersion = Application.ProductVersion;
                string downloadLink = "";
                string messageInfo = "";
                XmlTextReader textReader = new XmlTextReader(webRequest.GetResponse().GetResponseStream());
                // With no resolver, the reader does not fetch external resources such as DTDs that
                // the downloaded XML refers to.
                textReader.XmlResolver = null;
                while (textReader.Read())
                {

                    // Scans every element in the document. When a name appears twice, the last
                    // value read wins.
                    if (textReader.NodeType == XmlNodeType.Element)
                    {
                        if (textReader.Name == "latest_version")
                        {
                            // Moves to the element's child node, expected to be its text, whose
                            // Value is taken as the setting.
                            textReader.Read();
                            latestVersion = textReader.Value;
                        }
                        else if (textReader.Name == "downloadlink")
                        {
                            textReader.Read();
                            downloadLink = textReader.Value;
                        }
                        else if (textReader.Name == "info")
                        {
                            textReader.Read();
                            messageInfo = textReader.Value;
                        }
                    }
                }
                textReader.Close();
                // The update prompt needs both a newer version and a non-empty download link.
                if (isNewVersion(Application.ProductVersion, latestVersion) && downloadLink != "")
                {
                    string s = appSettings.translate.translateMessage("update to version") + " " + latestVersion + " ?" + Environment.NewLine + Environment.NewLine;
                    s += appSettings.translate.translateMessage("version information") + " :" + Environment.NewLine;
                    s += messageInfo;
                    if (MessageBox.Show(s, appSettings.translate.translateMessage("latest version")+" "+latestVersion, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Uri linkUri;
                        // Only absolute http or https links are passed to Process.Start. Any other
                        // link text from the feed is ignored without a message.
                        if (Uri.TryCreate(downloadLink, UriKind.Absolute, out linkUri) && (linkUri.Scheme == Uri.UriSchemeHttp || linkUri.Scheme == Uri.UriSchemeHttps))
                        {
                            ProcessStartInfo pinfo = new ProcessStartInfo(downloadLink);
                            pinfo.CreateNoWindow = false;
                            Process.Start(pinfo);
                        }
                    }
                }
                else
                {
                    // The "no new version" box appears only when the Update button itself raised
                    // the event. Other callers of this handler get no message when there is no
                    // update.
                    if (sender == buttonUpdate) {
                        MessageBox.Show(appSettings.translate.translateMessage("no new Version"), appSettings.translate.translateMessage("latest version") + " " + Application.ProductVersion, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
            catch (Exception ec)
            {
                LogFile.writeLogFile(ec.Message);
            }
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            // The folder text box changes only when the folder dialog is confirmed.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK) textBoxFolder.Text = folderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// Locks every input group and the link box while a download runs, and swaps the Download
        /// button for Abort. setControlsForSimpleDownloadFinish undoes each change.
        /// </summary>
        private void setControlsForSimpleDownload() {
            groupBoxDownloadFolder.Enabled = false;
            groupBoxDownloadQuality.Enabled = false;
            groupBoxConvertFormat.Enabled = false;
            groupBoxConvertQuality.Enabled = false;
            comboBoxLink.Enabled = false;
            buttonDownload.Visible = false;
            buttonAbort.Visible = true;
        }

        /// <summary>
        /// Besides re-enabling the inputs, this resets both progress bars to 0 for the next
        /// download.
        /// </summary>
        private void setControlsForSimpleDownloadFinish() {
            groupBoxDownloadFolder.Enabled = true;
            groupBoxDownloadQuality.Enabled = true;
            groupBoxConvertFormat.Enabled = true;
            groupBoxConvertQuality.Enabled = true;
            comboBoxLink.Enabled = true;
            progressBarDownload.Value = 0;
            toolStripProgressBarDownloadSimple.Value = 0;
            buttonDownload.Visible = true;
            buttonAbort.Visible = false;
        }


        /// <summary>
        /// Rebuilds the download-quality items from list and then chooses a selection. It keeps
        /// initialText, or falls back to the saved appSettings.downloadQuality when initialText is
        /// empty. It then steps down to the nearest offered quality through
        /// getAvailableQualityFromComboBox. If no quality is found, Text is not assigned here.
        /// </summary>
        private void setDownloadQualityComboBoxItems(List<VideoDownloadYouTube.downloadQualityStruct> list, string initialText)
        {
            comboBoxDownloadQuality.Items.Clear();
            foreach (VideoDownloadYouTube.downloadQualityStruct dqs in list)
            {
                comboBoxDownloadQuality.Items.Add(createDQComboBoxText(dqs));
            }
            if (comboBoxDownloadQuality.Items.Count > 0) {
                if (initialText == "") initialText = createDQComboBoxText(appSettings.downloadQuality);
                // The combo text is turned back into a quality name, then into a
                // downloadQualityStruct, so the search can work by qualityID.
                VideoDownloadYouTube.downloadQualityStruct outputDQ = getAvailableQualityFromComboBox(VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromName(getDQNameFromComboBoxItem(initialText)), comboBoxDownloadQuality);
                if (outputDQ.qualityID != VideoDownloadYouTube.downloadQualityStruct.nullDQ.qualityID)
                    comboBoxDownloadQuality.Text = createDQComboBoxText(outputDQ);
            }
        }

        /// <summary>
        /// Fills the info box from simpleDVInfo[0]: link, title, length, uploader and upload time,
        /// then one line per available download quality in combo-box format.
        /// </summary>
        private void writeVideoInfoToTextBoxInfo()
        {
            // An empty info struct means the lookup failed, and only the translated error text is
            // shown.
            if (!simpleDVInfo[0].empty)
            {
                textBoxVideoInformation.Text = simpleDVInfo[0].videoLink + Environment.NewLine + Environment.NewLine;
                textBoxVideoInformation.Text += appSettings.translate.translateFileNamingComp("title") + ": " + simpleDVInfo[0].videoTitle + Environment.NewLine;
                textBoxVideoInformation.Text += appSettings.translate.translateMessage("time") + ": " + simpleDVInfo[0].videoTime + Environment.NewLine;
                textBoxVideoInformation.Text += appSettings.translate.translateMessage("uploaded by") + " " + simpleDVInfo[0].videoUserName + " ";
                textBoxVideoInformation.Text += appSettings.translate.translateMessage("on") + " " + simpleDVInfo[0].videoTimestamp + Environment.NewLine;
                textBoxVideoInformation.Text += appSettings.translate.translateMessage("available download quality")+": " + Environment.NewLine;
                foreach (VideoDownloadYouTube.downloadQualityStruct dQ in VideoDownloadYouTube.getAvailableDownloadQualitys(simpleDVInfo[0]))
                {
                    textBoxVideoInformation.Text += createDQComboBoxText(dQ) + Environment.NewLine;
                }
            }
            else
            {
                textBoxVideoInformation.Text = appSettings.translate.translateMessage("get video info error");
            }
        }

        /// <summary>
        /// Opens a clicked link only when it is an absolute http or https URI. Any exception from
        /// starting the process is ignored.
        /// </summary>
        private void textBoxVideoInformation_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                Uri linkUri;
                if (Uri.TryCreate(e.LinkText, UriKind.Absolute, out linkUri) && (linkUri.Scheme == Uri.UriSchemeHttp || linkUri.Scheme == Uri.UriSchemeHttps))
                {
                    Process newProc = new Process();
                    newProc.StartInfo.CreateNoWindow = true;
                    newProc.StartInfo.FileName = e.LinkText;
                    newProc.Start();
                }
            }
            catch { }
        }

        /// <summary>
        /// Fetches info again only when there is no cached link, or the link box no longer contains
        /// the cached video ID. This avoids a new request for the same video. If getVideoInfo
        /// throws, simpleDVInfo[0] keeps its previous value.
        /// </summary>
        private void buttonGetVideoInfo_Click(object sender, EventArgs e)
        {
            clearErrorNotification();
            if (String.IsNullOrEmpty(simpleDVInfo[0].videoLink) || !comboBoxLink.Text.Contains(simpleDVInfo[0].videoID))
            {
                try
                {
                    simpleDVInfo[0] = simpleDownload.getVideoInfo(comboBoxLink.Text);
                    setDownloadQualityComboBoxItems(VideoDownloadYouTube.getAvailableDownloadQualitys(simpleDVInfo[0]), comboBoxDownloadQuality.Text);
                }
                catch { }
            }
            writeVideoInfoToTextBoxInfo();
            // Collapsing Panel1 and showing Panel2 switches the split view to the text info, the
            // reverse of the image button.
            splitContainer1.Panel1Collapsed = true;
            splitContainer1.Panel2Collapsed = false;
            // Called for its highlighting and messages only. Its return value is not used here.
            setErrorNotification();
        }

        /// <summary>
        /// Uses the same cached-info check as the info button, then shows the video's image, or
        /// clears it when the info is empty.
        /// </summary>
        private void buttonGetVideoImage_Click(object sender, EventArgs e)
        {
            clearErrorNotification();
            if (String.IsNullOrEmpty(simpleDVInfo[0].videoLink) || !comboBoxLink.Text.Contains(simpleDVInfo[0].videoID))
            {
                try
                {
                    simpleDVInfo[0] = simpleDownload.getVideoInfo(comboBoxLink.Text);
                    setDownloadQualityComboBoxItems(VideoDownloadYouTube.getAvailableDownloadQualitys(simpleDVInfo[0]), comboBoxDownloadQuality.Text);
                }
                catch { }
            }
            if (!simpleDVInfo[0].empty)
                pictureBoxVideo.BackgroundImage = simpleDVInfo[0].videoImage;
            else pictureBoxVideo.BackgroundImage = null;
            splitContainer1.Panel1Collapsed = false;
            splitContainer1.Panel2Collapsed = true;
            setErrorNotification();
        }

        /// <summary>
        /// Resets every field that setErrorNotification may highlight. DoEvents lets the colour
        /// change paint before a slow step that follows.
        /// </summary>
        private void clearErrorNotification()
        {
            textBoxFolder.BackColor = System.Drawing.SystemColors.Window;
            comboBoxLink.BackColor = System.Drawing.SystemColors.Window;
            comboBoxConvertFormat.BackColor = System.Drawing.SystemColors.Window;
            comboBoxConvertQuality.BackColor = System.Drawing.SystemColors.Window;
            Application.DoEvents();
        }

        /// <summary>
        /// Checks the inputs in a fixed order and stops at the first problem, so only one issue is
        /// reported at a time. Each failure writes a translated message, clears older highlights,
        /// colours the bad control LightCoral and focuses it, then returns true. It returns false
        /// when every check passes.
        /// </summary>
        private bool setErrorNotification()
        {
            // A running advanced-queue download blocks the simple view, and the user is moved to
            // the advanced tab.
            if (queueDownloading)
            {

                LogFile.writeTextBox(appSettings.translate.translateMessage("download advanced so no download simple"), textBoxMessages);
                clearErrorNotification();
                tabControl1.SelectTab(tabPageAdvanced);
                return true;
            }
            if (comboBoxLink.Text.Length == 0)
            {
                LogFile.writeTextBox(appSettings.translate.translateMessage("select YouTube link"), textBoxMessages);
                clearErrorNotification();
                comboBoxLink.BackColor = System.Drawing.Color.LightCoral;
                comboBoxLink.Focus();
                return true;
            }
            if (!Directory.Exists(textBoxFolder.Text))
            {
                LogFile.writeTextBox(appSettings.translate.translateMessage("incorrect download folder"), textBoxMessages);
                clearErrorNotification();
                textBoxFolder.BackColor = System.Drawing.Color.LightCoral;
                textBoxFolder.Focus();
                return true;
            }
            if (comboBoxConvertFormat.Text.Length == 0)
            {
                LogFile.writeTextBox(appSettings.translate.translateMessage("select format"), textBoxMessages);
                clearErrorNotification();
                comboBoxConvertFormat.BackColor = System.Drawing.Color.LightCoral;
                comboBoxConvertFormat.Focus();
                return true;
            }
            if (comboBoxConvertQuality.Text.Length == 0)
            {
                LogFile.writeTextBox(appSettings.translate.translateMessage("select quality"), textBoxMessages);
                clearErrorNotification();
                comboBoxConvertQuality.BackColor = System.Drawing.Color.LightCoral;
                comboBoxConvertQuality.Focus();
                return true;
            }
            // The link's site check comes last, after the plain empty-field and folder checks.
            if (!simpleDownload.isRequestedSiteLink(comboBoxLink.Text))
            {
                LogFile.writeTextBox(appSettings.translate.translateMessage("incorrect YouTube link"), textBoxMessages);
                clearErrorNotification();
                comboBoxLink.BackColor = System.Drawing.Color.LightCoral;
                comboBoxLink.Focus();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on simpleDownloadThread. It downloads simpleDVInfo[0], converts it, renames the
        /// result to the configured file name, and then restores the controls. UI changes go
        /// through this.Invoke or textBoxMessages.Invoke.
        /// </summary>
        private void downloadInSimpleView() {
            VideoDownload.videoInfoStruct vi;
            vi = simpleDVInfo[0];
            // Download returns the file size, and a size of 0 or less is treated as a failed or
            // stopped download.
            vi.videoSize = simpleDownload.Download(vi);
            if (vi.videoSize > 0)
            {
                try
                {
                    // The download/convert path is added before converting. It is removed again
                    // only if that file no longer exists after the rename step.
                    extraVideoFiles.Add(VideoDownload.getDownloadConvertFilePathWithExtension(vi));
                    // A Convert result of 0 is taken as success. Any other result goes to the
                    // converting-error branch.
                    if (simpleDownload.Convert(vi, appSettings.translate) == 0)
                    {
                        this.Invoke(changeProgressBarD, toolStripProgressBarDownloadSimple, 100, System.Drawing.Color.Orange);
                        appSettings.fileName.setFileNameingComponents(vi);
                        try
                        {
                            // initialVI keeps the temporary "<downloadQuality>_<videoID>" name, so
                            // the source path can still be built after vi.fileName changes. The
                            // rename is a copy with overwrite and then a delete of the source. A
                            // failure is logged as a naming error, and the folder prompt still
                            // follows.
                            VideoDownload.videoInfoStruct initialVI = vi;
                            vi.fileName = appSettings.fileName.createfileName(vi.fileFolder, appSettings.translate.translateFormat(vi.convertFormat), appSettings.overwrite);
                            File.Copy(VideoDownload.getVideoFilePathWithExtension(initialVI, appSettings.translate), VideoDownload.getVideoFilePathWithExtension(vi, appSettings.translate), true);
                            File.Delete(VideoDownload.getVideoFilePathWithExtension(initialVI, appSettings.translate));
                            if (!File.Exists(VideoDownload.getDownloadConvertFilePathWithExtension(initialVI)))
                                extraVideoFiles.Remove(VideoDownload.getDownloadConvertFilePathWithExtension(initialVI));
                        }
                        catch (Exception ec)
                        {
                            LogFile.writeLogFile(ec.Message, "File Naming error");
                        }
                        // Offers to open the download folder. The folder path is started as a
                        // process, so the shell's default handler for folders opens it.
                        if (MessageBox.Show(appSettings.translate.translateMessage("open directory text"), appSettings.translate.translateMessage("open directory caption"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            Process newProc = new Process();
                            newProc.StartInfo.CreateNoWindow = true;
                            newProc.StartInfo.FileName = vi.fileFolder;
                            newProc.Start();
                        }
                    }
                    else {
                        // A set stopDownload flag means the user pressed Abort, so the error
                        // message and log entry are suppressed.
                        if (!simpleDownload.stopDownload) {
                            textBoxMessages.Invoke(addMessageToTextBoxMessagesD, new Object[] { appSettings.translate.translateMessage("converting error") });
                            LogFile.writeLogFile(appSettings.translate.translateMessageForLogFile("converting error"));
                        }
                    }
                }
                catch (Exception ec)
                {
                    LogFile.writeLogFile(ec.Message, "Converting error");
                }
            }
            else {
                if (!simpleDownload.stopDownload) {
                    textBoxMessages.Invoke(addMessageToTextBoxMessagesD, new Object[] { appSettings.translate.translateMessage("downloading error") });
                    LogFile.writeLogFile(appSettings.translate.translateMessageForLogFile("downloading error"));
                }
            }
            // The controls are restored on the UI thread before stopDownload is cleared for the
            // next run. The thread then ends itself with Thread.Abort, which raises
            // ThreadAbortException inside it.
            this.Invoke(changeControlsForDownloadFinish);
            simpleDownload.stopDownload = false;
            Thread.CurrentThread.Abort();
        }
        
        /// <summary>
        /// Starts a download. The inputs must pass setErrorNotification first. The cached info is
        /// reused only if the link box still contains its video ID. The final qualities and the
        /// temporary file name are written into simpleDVInfo[0] before the worker thread starts.
        /// </summary>
        private void buttonDownload_Click(object sender, EventArgs e)
        {
            if (setErrorNotification()) return;
            VideoDownload.videoInfoStruct vi = simpleDVInfo[0];

            clearErrorNotification();
            if (String.IsNullOrEmpty(vi.videoID) || !comboBoxLink.Text.Contains(vi.videoID))
                vi = simpleDownload.getVideoInfo(comboBoxLink.Text);
            // The combo boxes hold translated display texts, and the translation dictionary maps
            // them back to the format and quality IDs stored in vi.
            vi.convertQuality = appSettings.translate.getQualityIdFromDictionary(comboBoxConvertQuality.Text);
            vi.convertFormat = appSettings.translate.getFormatIdFromDictionary(comboBoxConvertFormat.Text);

            // Nothing starts when the info is empty or offers no download quality.
            if (vi.empty || VideoDownloadYouTube.getAvailableDownloadQualitys(vi).Count == 0)
            {
                LogFile.writeTextBox(appSettings.translate.translateMessage("get video info error"), textBoxMessages);
            }
            else
            {
                setDownloadQualityComboBoxItems(VideoDownloadYouTube.getAvailableDownloadQualitys(vi), comboBoxDownloadQuality.Text);
                // After the combo box is refreshed, its selected text is read back, so the
                // download uses the nearest available quality, not the one first requested.
                vi.downloadQuality = VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromName(getDQNameFromComboBoxItem(comboBoxDownloadQuality.Text)).qualityID;
                // The convert quality is then limited by getAvailableQualityForConvert, and the
                // combo box shows the result.
                vi.convertQuality = getAvailableQualityForConvert(VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromId(vi.downloadQuality), vi.convertQuality);
                comboBoxConvertQuality.Text = appSettings.translate.translateQuality(vi.convertQuality);
                vi.fileFolder = textBoxFolder.Text;
                vi.fileName = vi.downloadQuality+"_"+vi.videoID;
                // A leftover "_tmp.flv" file with the same temporary name is renamed to ".flv"
                // before the download starts. A failed move is ignored.
                if (File.Exists(vi.fileFolder+"\\"+vi.fileName+"_tmp.flv")) {
                    try {
                        File.Move(vi.fileFolder + "\\" + vi.fileName + "_tmp.flv", vi.fileFolder + "\\" + vi.fileName + ".flv");
                    }
                    catch { }
                }
                simpleDVInfo[0] = vi;
                pictureBoxVideo.BackgroundImage = vi.videoImage;
                // If stopDownload is already set while no download is running, this click only
                // clears it, and the user must click again to start.
                if (!simpleDownload.stopDownload)
                {
                    setControlsForSimpleDownload();
                    Application.DoEvents();
                    
                    LogFile.writeToTextBoxAndLogFile(appSettings.translate.translateMessageForLogFile("downloading link") + " " + vi.videoLink, appSettings.translate.translateMessage("downloading link") + " " + vi.videoTitle, textBoxMessages);
                    simpleDownloadThread = new Thread(new ThreadStart(delegate { downloadInSimpleView(); }));
                    simpleDownloadThread.Start();
                }
                else simpleDownload.stopDownload = false;
            }
        }

        /// <summary>
        /// Sets the stop flag before stopping the converter, so the worker treats any failure that
        /// follows as an abort. Exceptions from the stop calls are ignored.
        /// </summary>
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            try
            {
                simpleDownload.stopDownload = true;
                simpleDownload.stopConvert();
                LogFile.writeTextBox(appSettings.translate.translateMessage("download stop"), textBoxMessages);
                LogFile.writeLogFile(appSettings.translate.translateMessageForLogFile("download stop"));
            }
            catch { }
        }

        /// <summary>
        /// Progress callback for downloading. The percentage goes to the UI thread through Invoke,
        /// and failures from that call are only logged. A non-empty mess is translated for the
        /// message box and written to the log file separately.
        /// </summary>
        public void downloadMessages(double speed, long poz, long size, string mess)
        {
            if (size != 0)
            {
                // The percentage uses long integer division, so it truncates. For example, poz
                // 999 of size 1000 gives 99. A size of 0 skips the update entirely.
                try
                {
                    this.Invoke(changeProgressBarD, toolStripProgressBarDownloadSimple, (int)(poz * 100 / size), System.Drawing.Color.Lime);
                }
                catch (Exception ec)
                {
                    LogFile.writeLogFile(ec.Message);
                }
            }
            if (mess.Length != 0)
            {
                textBoxMessages.Invoke(addMessageToTextBoxMessagesD, new Object[] { appSettings.translate.translateMessage(mess) });
                LogFile.writeLogFile(appSettings.translate.translateMessageForLogFile(mess));
            }
        }

        /// <summary>
        /// Only "converting" and "converting finish" are translated and shown to the user. Any
        /// other non-empty text goes to the log file unchanged.
        /// </summary>
        public void convertMessages(string mess)
        {
            if (mess == "converting" || mess == "converting finish")
            {
                textBoxMessages.Invoke(addMessageToTextBoxMessagesD, new Object[] { appSettings.translate.translateMessage(mess) });

                LogFile.writeLogFile(appSettings.translate.translateMessageForLogFile(mess));
            }
            else if (mess.Length != 0)
            {
                LogFile.writeLogFile(mess);
            }
        }


        /// <summary>
        /// Progress callback for conversion, which uses int division. For example, poz 50 of size
        /// 200 gives 25. Once poz reaches size, the bar is set back to 0. That branch also covers
        /// size 0 with poz 0, so no division by zero happens.
        /// </summary>
        public void convertProgress(double speed, int poz, int size, double timeLeft)
        {
            if (poz < size)
            {
                Thread.Sleep(1);
                this.Invoke(changeProgressBarD, toolStripProgressBarDownloadSimple, (int)(poz * 100 / size), System.Drawing.Color.Orange);
            }
            else
            {
                this.Invoke(changeProgressBarD, toolStripProgressBarDownloadSimple, 0, System.Drawing.Color.Orange);
            }
        }

        /// <summary>
        /// Runs on the UI thread; the main progress bar follows the tool-strip bar.
        /// </summary>
        private void changeProgressBarF(ToolStripProgressBar pb, int value, Color color)
        {
            pb.ForeColor = color;
            pb.Value = value;
            // Maximum is set to 100 on every call to match the 0 to 100 percentages passed by the
            // callbacks above.
            progressBarDownload.Maximum = 100;
            progressBarDownload.Value = value;
            progressBarDownload.MainColor = color;
        }
    }
}
