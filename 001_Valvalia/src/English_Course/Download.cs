/*
 * Runs a download screen for one content pack. It shows the pack's size, fetches the pack's zip
 * from the current download server, unpacks it into the app's data folder and then opens the list
 * screen that sent the user here. The size lookup runs on a background thread and writes len,
 * lenMB and mb, which the progress handler later reads to pick MB or KB text. The download
 * button's Click handler is swapped between start and cancel, and SplashScreen.DownList holds the
 * names of packs while they download. After a successful download the zip is written to disk,
 * extracted on a worker thread and deleted, and the activity finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Globalization;
using Android.App;
using Android.Widget;
using Android.OS;

using System.Net;
using Java.Util.Zip;
using Environment = System.Environment;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Android.Net;
using Android.Views;

using Android.Content;
using Android;
using Android.Graphics;
using Android.Media;
using Android.Provider;
using Android.Database;

namespace English_Course
{
	[Activity (Label = "دانلود", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public partial class Download : Activity
	{

		/// <summary>
		/// Set when a download starts and cleared when it fails, is cancelled or finishes
		/// extracting. While it is set, OnBackPressed shows a warning toast and OnDestroy leaves
		/// the views undisposed.
		/// </summary>
		private bool isDownloading;
		WebClient webClient;
		private Button downloadButton;
		private TextView infoLabel;
		private ProgressBar downloadProgress;
		private TextView txtTitle;
		private RelativeLayout linBack;
		private LinearLayout linInfo;
		private TextView txtDP;
		private TextView txtInfo;
		private TextView txtInfoText;
		private LinearLayout linTextList;
		private LinearLayout linDownList;
		private TextView textViewListText;
		private TextView textViewDownList;
		String codeID;
		string page;
		string level;
		string Name;
		int Selection;
		Thread myThread;
		string sizeinfo = "";
		/// <summary>
		/// Byte size from the HEAD request. It stays 0 until a lookup succeeds, and DoWork reads 0
		/// as "no size known".
		/// </summary>
		long len;
		float lenMB;
		/// <summary>
		/// True when the pack is at least 1 MB. It picks the unit for both the size label and the
		/// progress text.
		/// </summary>
		bool mb;
		FileStream fs;
		/// <summary>
		/// Full path of the saved zip. It is set before unzip runs, and unzip deletes the file at
		/// this path.
		/// </summary>
		string localPath;
		bool isOnline;



		/// <summary>
		/// Servers that FindDownloadAddress found reachable, kept in the order of
		/// SplashScreen.DownAddressAll.
		/// </summary>
		public List<string> myAddress;

		// folders (under ApplicationData) and marker files of the dictionary packs, and the word pictures' names
		public static string DestEnEn = "/DictionaryEnEn";
		public static string fileNameEnEn = "DictionaryEnEn.txt";
		public static string DestEnFa = "/DictionaryTR";
		public static string fileNameEnFa = "DictionaryTR.txt";
		public static string Dest = "/DictionaryImage";
		public static string fileName = "DictionaryImage.txt";
		public static string imgformat = ".jpg";
		public static string imgSuffix = "1";
		public static string imgformat2 = "1.jpg";



		protected override void OnCreate (Android.OS.Bundle bundle)
		{
			base.OnCreate (bundle);

			// Create your application here
			SetContentView(Resource.Layout.Download);
			downloadButton = FindViewById<Button>(Resource.Id.download_btn);
			infoLabel = FindViewById<TextView>(Resource.Id.infoLabel);
			downloadProgress = FindViewById<ProgressBar>(Resource.Id.download_progress);
			txtTitle = FindViewById<TextView>(Resource.Id.txtTitle);
			linBack = FindViewById<RelativeLayout>(Resource.Id.linBack);
			linInfo = FindViewById<LinearLayout> (Resource.Id.linInfo);
			txtDP = FindViewById<TextView> (Resource.Id.txtDP);
			txtInfo = FindViewById<TextView> (Resource.Id.txtInfo);
			txtInfoText = FindViewById<TextView> (Resource.Id.txtInfoText);
			linTextList = FindViewById<LinearLayout> (Resource.Id.linTextList);
			linDownList = FindViewById<LinearLayout> (Resource.Id.linDownList);
			textViewListText = FindViewById<TextView> (Resource.Id.textViewListText);
			textViewDownList = FindViewById<TextView> (Resource.Id.textViewDownList);
			// "NameEng" carries the pack code used both in the zip URL and in the local file name.
			// "page" decides which screen opens after a download or on back.
			codeID = (string)Intent.Extras.Get("NameEng");
			page = (string)Intent.Extras.Get("page");
			level = (string)Intent.Extras.Get("level");
			Name= (string)Intent.Extras.Get("Name");
			// If the extra is missing or can't be cast to int, the cast throws and Selection keeps
			// its default of 0.
			try {Selection = (int)Intent.Extras.Get("Selection");} catch{}
			if (SplashScreen.MyTheme == "Dark") {
				linBack.SetBackgroundResource (Resource.Drawable.DarkBackRelative);
			} else {
				linBack.SetBackgroundResource (Resource.Drawable.RoundButton);
			}

			// DownList is shared through SplashScreen. Each name in it is appended to the label on
			// its own line.
			if (SplashScreen.DownList.Count == 0) {
				linTextList.Visibility = ViewStates.Gone;
				linDownList.Visibility = ViewStates.Gone;
			} else {
				int i = 0;
				linDownList.Visibility = ViewStates.Visible;
				linTextList.Visibility = ViewStates.Visible;

				while (i < SplashScreen.DownList.Count) {

					textViewDownList.Text = textViewDownList.Text + SplashScreen.DownList.ElementAt(i) + System.Environment.NewLine;
					i++;
				}


			}

			var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);



			if (SplashScreen.Lang == "fa") {
				Title = "شروع دانلود";
				infoLabel.Text = "جهت شروع دانلود روی دکمه پایین ضربه بزنید";
				downloadButton.Text = "شروع دانلود";
				txtInfo.Text = "تخمین حجم دانلود : ";
				textViewListText.Text = "لیست فایل های دانلود شده";
				txtInfoText.Gravity = GravityFlags.Right;
				linInfo.SetGravity (GravityFlags.Right);
				linInfo.SetVerticalGravity (GravityFlags.Center);
				downloadButton.Typeface = SplashScreen.font;
				infoLabel.Typeface = SplashScreen.font;
				txtTitle.Typeface = SplashScreen.font;
				txtDP.Typeface = SplashScreen.font;
				txtInfo.Typeface = SplashScreen.font;
				txtInfoText.Typeface = SplashScreen.font;
				textViewDownList.Typeface = SplashScreen.font;
				textViewListText.Typeface = SplashScreen.font;
			} else {
				Title = "Download";
				infoLabel.Text = "Tap The Below Button To Start Download";
				downloadButton.Text = "Start Download";
				txtInfo.Text = "Estimate DownLoad Size : ";
				txtInfoText.Text = "Download Progress : ";
				textViewListText.Text = "Downloaded List";
				txtInfoText.Gravity = GravityFlags.Left;
				linInfo.SetGravity (GravityFlags.Left);
				linInfo.SetVerticalGravity (GravityFlags.Center);
			}

			txtTitle.Text = Name;
			downloadButton.Click += DownloadButton_Click;

			// The size lookup starts only when a network is connected; otherwise the label keeps
			// its default text.
			if (CheckInternet ()) {
				StartGetSize ();
			}

		}




		/// <summary>
		/// The HEAD request blocks, so it runs on a new thread instead of the UI thread.
		/// </summary>
		void StartGetSize ()
		{
			ThreadStart myThreadDelegate = (DoWork);
			myThread = new Thread(myThreadDelegate);
			myThread.Start();
		}


		/// <summary>
		/// Any lookup failure is swallowed, leaving len as it was (0 on the first run), so the
		/// label is not touched. The label update is posted to the UI thread because views can't be
		/// changed from this worker thread.
		/// </summary>
		public void DoWork() {
			try{
				GetSize(codeID);
			}catch {
			}
			RunOnUiThread(() => {

				if (len != 0) {
					txtInfo.Text = sizeinfo;
				}
			});
		}

		/// <summary>
		/// Reads only the response's ContentLength, without fetching the body. Example: len 1572864
		/// gives lenMB 1.5, so mb is true and the text is "1.5 MB". Len 524288 gives lenMB 0.5, so
		/// the text is "512 KB".
		/// </summary>
		void GetSize (string code)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create ("http://" + SplashScreen.DownAddress + "/Download/" + code + ".zip");
			request.Method = "HEAD";
			using (WebResponse response = request.GetResponse ()) {
				len = response.ContentLength;
			}
			lenMB = len / 1024f / 1024f;
			mb = lenMB >= 1;
			string size = mb ? lenMB.ToString ("0.0", CultureInfo.InvariantCulture) + " MB" : (len / 1024) + " KB";
			if (SplashScreen.Lang == "fa") {
				sizeinfo = "تخمین حجم دانلود : " + size;
			} else {
				sizeinfo = "Estimate DownLoad Size : " + size;
			}
		}

		/// <summary>
		/// Opens a TCP connection to the host's port and waits at most 3000 ms. The port is 80
		/// unless the host string carries one, as in "host:8080". Any exception counts as
		/// unreachable.
		/// </summary>
		bool ServerOK (string host)
		{
			try {
				System.Uri uri = new System.Uri ("http://" + host);
				using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient ()) {
					return client.ConnectAsync (uri.Host, uri.Port).Wait (3000) && client.Connected;
				}
			} catch {
				return false;
			}
		}

		/// <summary>
		/// Streams each zip entry into strDestFolderPath, recreating its folders. It skips entries
		/// that would land outside that folder, then deletes the downloaded zip.
		/// </summary>
		public void unzip(string strSourcePath, string strDestFolderPath)
		{
			var inputStream = new ZipInputStream(System.IO.File.OpenRead(strSourcePath));
			try
			{
				ZipEntry entry;
				while ((entry = inputStream.NextEntry) != null)
				{
					var path = System.IO.Path.GetDirectoryName(entry.Name);
					var fileName = System.IO.Path.GetFileName(entry.Name);
					path = System.IO.Path.Combine(strDestFolderPath, path);
					// The trailing separator keeps a sibling such as "/data/files2" from passing
					// as inside "/data/files".
					var destRoot = System.IO.Path.GetFullPath(strDestFolderPath).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
					// Example: with destination "/data/files", the entry "../x.txt" resolves to
					// "/data/x.txt" and is skipped. The entry "Lesson1/a.mp3" resolves inside it,
					// so the folder Lesson1 is created and the file is written.
					if (!System.IO.Path.GetFullPath(System.IO.Path.Combine(strDestFolderPath, entry.Name)).StartsWith(destRoot, StringComparison.Ordinal))
					{
						continue;
					}

					if (path.Length > 0)
					{
						Directory.CreateDirectory(path);
					}

					// An entry whose name ends in a separator has an empty file name and is only a
					// folder, so nothing is written for it.
					if (fileName != String.Empty)
					{
						using (FileStream outputStream = System.IO.File.Create(System.IO.Path.Combine(strDestFolderPath, entry.Name)))
						{
							int count = 2048;
							byte[] data = new byte[count];
							//copying data
							while ((count = inputStream.Read(data, 0, data.Length)) > 0)
							{
								outputStream.Write(data, 0, count);
							}
						}
					}

				}
			}
			finally
			{
				if (inputStream != null)
					inputStream.Dispose();
			}
			// Deletes the file at the localPath field rather than strSourcePath; in
			// DownloadButton_Click both are the same path.
			System.IO.File.Delete(localPath);

		}




		/// <summary>
		/// Downloads the whole zip into memory, saves it as codeID.zip under ApplicationData,
		/// extracts it there and then navigates back according to page. With no network it only
		/// shows a toast.
		/// </summary>
		private async void DownloadButton_Click (object a, EventArgs b)
		{
			if (CheckInternet()) {
				this.isDownloading = true;

				webClient = new WebClient();

				var url = new System.Uri("http://"+SplashScreen.DownAddress+"/Download/"+this.codeID+".zip");

				var bytes = new byte[2048];

				webClient.DownloadProgressChanged += WebClient_DownloadProgressChanged;
				// Swapping the handlers makes the same button cancel the running download.
				downloadButton.Click -= DownloadButton_Click;
				downloadButton.Click += CancelButton_Click;
				if (SplashScreen.Lang== "fa") {
					downloadButton.Text = "توقف دانلود";
					infoLabel.Text = "در حال دانلود";
				} else {
					downloadButton.Text = "Cancel";
					infoLabel.Text = "Downloading...";
				}

				try
				{
					// Name stays in DownList for the download. It is removed on cancel, on failure
					// and after extraction.
					SplashScreen.DownList.Add (Name);
					bytes = await webClient.DownloadDataTaskAsync(url);
				}
				catch(TaskCanceledException)
				{

					SplashScreen.DownList.Remove (Name);
					return;

				}
				catch
				{
					SplashScreen.DownList.Remove (Name);
					if (SplashScreen.Lang== "fa") {
						this.infoLabel.Text = "جهت شروع دانلود روی دکمه پایین ضربه بزنید";
						downloadButton.Text = "شروع دانلود";
					} else {
						this.infoLabel.Text = "Tap The Below Button To Start Download";
						downloadButton.Text = "Start Download";
					}


					downloadButton.Click -= CancelButton_Click;
					downloadButton.Click += DownloadButton_Click;

					this.downloadProgress.Progress = 0;
					this.isDownloading = false;
					return;
				}

				string pathExternal = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

				String filename = this.codeID + ".zip";

				this.localPath = System.IO.Path.Combine(pathExternal, filename);

				fs = new FileStream(localPath, FileMode.Create);

				await fs.WriteAsync(bytes, 0, bytes.Length);
				fs.Close();
				if (SplashScreen.Lang == "fa") {
					Toast.MakeText(this, "فایل با موفقیت دریافت شد", ToastLength.Short).Show();
					infoLabel.Text = "در حال استخراج فایل...";
					// Extraction runs on the thread pool so the UI stays responsive. The await
					// resumes on the UI thread, so the label can be set afterwards.
					await Task.Run(() => this.unzip(this.localPath, pathExternal));
					infoLabel.Text = "فایل مورد نظر استخراج شد";
					SplashScreen.DownList.Remove (Name);
				} else {
					Toast.MakeText(this, "File Received Successfully", ToastLength.Short).Show();
					infoLabel.Text = "Extracting File...";
					await Task.Run(() => this.unzip(this.localPath, pathExternal));
					infoLabel.Text = "File Is Extracted";
					SplashScreen.DownList.Remove (Name);
				}
				this.isDownloading = false;



				// For the "Flahcard" page, UpdateDBFlash also records the pack first. A page value
				// that matches none of these opens no screen, and the activity still finishes.
				if (page == "BestDialogs") {
					Intent jhd= new Intent(this, typeof(BestDialogs));
					jhd.PutExtra("Selection", Selection);
					this.StartActivity(jhd);
				} else if (page == "NewsList") {
					Intent kh= new Intent(this, typeof(StoryListSub));
					kh.PutExtra("level", level);
					kh.PutExtra("Selection", Selection);
					this.StartActivity(kh);
				} else if (page == "Flahcard") {
					UpdateDBFlash (codeID);
					Intent w= new Intent(this, typeof(FlashCardSub));
					w.PutExtra("level", level);
					w.PutExtra("Selection", Selection);
					this.StartActivity(w);

				} else if (page == "Conversation") {




					Intent conversation = new Intent(this, typeof(ConvListSub));
					conversation.PutExtra("level", level);
					conversation.PutExtra("Selection", Selection);
					this.StartActivity(conversation);
				} else if (page == "Music") {

					Intent Music = new Intent(this, typeof(MusicListSub));
					Music.PutExtra("level", level);
					Music.PutExtra("Selection", Selection);
					this.StartActivity(Music);
				} else if (page == "Film") {					
					Intent Film = new Intent(this, typeof(FilmListSub));
					Film.PutExtra("level", level);
					Film.PutExtra("Selection", Selection);
					this.StartActivity(Film);
				} else if (page == "CoursesList") {					
					Intent course = new Intent(this, typeof(CourseListSub));
					course.PutExtra("Level", level);
					course.PutExtra("Selection", Selection);
					this.StartActivity(course);
				}  else if (page == "Dictionary") {											
					Intent Dictionary = new Intent(this, typeof(Dictionary));
					this.StartActivity(Dictionary);
				} else if (page == "EnglishTrip") {											
					Intent EnglishTrip = new Intent(this, typeof(EnglishTrip));
					EnglishTrip.PutExtra("Selection", Selection);

					this.StartActivity(EnglishTrip);
				}					

				// Restoring the start handler and text before Finish leaves the button consistent
				// if the view is still shown.
				downloadButton.Click -= CancelButton_Click;
				downloadButton.Click += DownloadButton_Click;

				if (SplashScreen.Lang == "fa") {
					downloadButton.Text = "شروع دانلود";
				} else {
					downloadButton.Text = "Start Download";
				}


				downloadProgress.Progress = 0;
				this.Finish();



				// The views are disposed here because OnDestroy may have run while isDownloading
				// was still true and skipped this.
				GC.Collect();
				downloadButton.Dispose();
				downloadProgress.Dispose();
				infoLabel.Dispose();
				txtDP.Dispose();
				txtInfoText.Dispose();
				txtTitle.Dispose();


			}
			else
			{
				if (SplashScreen.Lang == "fa") {
					Toast.MakeText(this, "شما به فضای مجازی متصل نمی باشید", ToastLength.Short).Show();
				} else {
					Toast.MakeText(this, "There is No Access To The Internet", ToastLength.Short).Show();
				}

			}

		}

		/// <summary>
		/// Updates the bar and the text on each progress event, using the unit chosen by mb from
		/// the size lookup. Example: with mb set, 1572864 bytes received shows "1.5 MB / ...".
		/// Without it, 524288 bytes shows "512 KB / ...".
		/// </summary>
		void WebClient_DownloadProgressChanged (object sender, DownloadProgressChangedEventArgs e)
		{

			txtDP.Visibility = ViewStates.Visible;
			downloadProgress.Progress = e.ProgressPercentage;
			if (mb) {
				txtDP.Text = Convert.ToString (e.BytesReceived / 1024f / 1024f, CultureInfo.InvariantCulture) + " MB / " + Convert.ToString (e.TotalBytesToReceive / 1024f / 1024f, CultureInfo.InvariantCulture) + " MB | " + e.ProgressPercentage + " % ";
			} else {
				txtDP.Text = e.BytesReceived / 1024 + " KB / " + e.TotalBytesToReceive / 1024 + " KB" + " | " + e.ProgressPercentage + " %";
			}
		}


		/// <summary>
		/// CancelAsync makes the awaited DownloadDataTaskAsync end as cancelled, which the click
		/// handler catches. The progress handler is detached so late events don't move the bar. If
		/// no download ever started, webClient is null and only DownList and the flag change.
		/// </summary>
		void CancelButton_Click (object sender, EventArgs e)
		{
			SplashScreen.DownList.Remove (Name);
			if (webClient != null)
			{
				webClient.CancelAsync();
				webClient.DownloadProgressChanged -= WebClient_DownloadProgressChanged;
				downloadButton.Click -= CancelButton_Click;
				downloadButton.Click += DownloadButton_Click;
				if (SplashScreen.Lang== "fa") {
					downloadButton.Text = "شروع دانلود";
					infoLabel.Text = "جهت شروع دانلود روی دکمه پایین ضربه بزنید";
				} else {
					downloadButton.Text = "Start Download";
					infoLabel.Text = "Tap The Below Button To Start Download";
				}

				downloadProgress.Progress = 0;
			}
			this.isDownloading = false;
		}


		protected override void OnStart ()
		{
			base.OnStart ();



		}


		protected override void OnResume ()
		{
			base.OnResume ();

		}


		/// <summary>
		/// The toast only warns; leaving is not blocked. The same page-to-screen mapping as after a
		/// download is used, but without UpdateDBFlash, and then this activity closes.
		/// </summary>
		public override void OnBackPressed ()
		{
			if (isDownloading) {
				if (SplashScreen.Lang == "fa") {
					Toast.MakeText(this, "در حال دانلود", ToastLength.Long).Show();
				} else {
					Toast.MakeText(this, "Downloading...", ToastLength.Long).Show();
				}
			}

			if (page == "BestDialogs") {
				Intent jhd= new Intent(this, typeof(BestDialogs));
				jhd.PutExtra("Selection", Selection);
				this.StartActivity(jhd);
			} else if (page == "NewsList") {
				Intent kh= new Intent(this, typeof(StoryListSub));
				kh.PutExtra("level", level);
				kh.PutExtra("Selection", Selection);

				this.StartActivity(kh);
			} else if (page == "Flahcard") {
				Intent w= new Intent(this, typeof(FlashCardSub));
				w.PutExtra("level", level);
				w.PutExtra("Selection", Selection);

				this.StartActivity(w);

			} else if (page == "Conversation") {




				Intent conversation = new Intent(this, typeof(ConvListSub));


				conversation.PutExtra("level", level);
				conversation.PutExtra("Selection", Selection);

				this.StartActivity(conversation);
			} else if (page == "Music") {

				Intent Music = new Intent(this, typeof(MusicListSub));
				Music.PutExtra ("level", level);
				Music.PutExtra("Selection", Selection);

				this.StartActivity(Music);
			} else if (page == "Film") {
				
				Intent Film = new Intent(this, typeof(FilmListSub));
				Film.PutExtra ("level", level);
				Film.PutExtra("Selection", Selection);
				this.StartActivity(Film);
			} else if (page == "CoursesList") {
				
				Intent course = new Intent(this, typeof(CourseListSub));
				course.PutExtra ("Level", level);
				course.PutExtra("Selection", Selection);
				this.StartActivity(course);
			}  else if (page == "Dictionary") {
				
				Intent Dictionary = new Intent(this, typeof(Dictionary));
				this.StartActivity(Dictionary);
			} else if (page == "EnglishTrip") {					
				Intent EnglishTrip = new Intent(this, typeof(EnglishTrip));
				EnglishTrip.PutExtra ("Selection", Selection);
				this.StartActivity(EnglishTrip);
			}

			base.OnBackPressed ();
			Finish ();
		}


		/// <summary>
		/// While a download runs, the awaiting click handler still touches these views after it
		/// resumes, so they are disposed only when no download is active.
		/// </summary>
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			if (!isDownloading) {
				GC.Collect();
				downloadButton.Dispose();
				downloadProgress.Dispose();

				infoLabel.Dispose();


				txtDP.Dispose();
				txtInfoText.Dispose();
				txtTitle.Dispose();
			}



		}


		/// <summary>
		/// Both buttons have empty handlers and only close the dialog. Showing it through
		/// RunOnUiThread lets background threads call this method.
		/// </summary>
		public void ShowAlert(string str)
		{
			var alert = new AlertDialog.Builder(this);

			alert.SetTitle(str);

			alert.SetPositiveButton("باشه", (senderAlert, args) => {
			});

			alert.SetNegativeButton("لغو", (sender, args) => {
			});

			RunOnUiThread(() => {

				alert.Show();
			});
		}



		/// <summary>
		/// Appends a "listName/yes" line to flashResult.dat in ApplicationData, creating the file
		/// if it is missing. Repeated downloads add repeated lines.
		/// </summary>
		protected void UpdateDBFlash(string listName)
		{
			var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

			String filename = "flashResult.dat";

			using (StreamWriter writer = new StreamWriter (System.IO.Path.Combine(path, filename), true)) {
				writer.WriteLine (listName+"/yes");
			}


		}

		/// <summary>
		/// Online means an active network exists and reports connected. The result is also kept in
		/// isOnline.
		/// </summary>
		bool CheckInternet ()
		{
			isOnline = false;
			ConnectivityManager Connectiv = (ConnectivityManager) GetSystemService (ConnectivityService);
			NetworkInfo activeConnection = Connectiv.ActiveNetworkInfo;
			isOnline = ((activeConnection != null) && activeConnection.IsConnected);
			return isOnline;
		}


		/// <summary>
		/// Resets the list of reachable servers before probing, then probes on a new thread because
		/// each probe can block for up to 3 seconds.
		/// </summary>
		public void CheckDownloadAddress(){
			myAddress = new List<string> ();
			new Thread(new ThreadStart(FindDownloadAddress)).Start();
		}




		/// <summary>
		/// Probes the servers one after another, so three unreachable servers take about 9 seconds.
		/// The first reachable one in list order becomes DownAddress. If none answers, DownAddress
		/// is left unchanged and the size lookup still runs against it.
		/// </summary>
		void FindDownloadAddress ()
		{
			foreach (string item in SplashScreen.DownAddressAll) {
				if (ServerOK (item)) {
					myAddress.Add (item);
				}
			}
			RunOnUiThread(() =>{
				if (myAddress.Count != 0) {
					SplashScreen.DownAddress = myAddress.ElementAt (0);
				}
				this.StartGetSize ();
			});
		}
	}
}
