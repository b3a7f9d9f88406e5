/*
 * Shows and saves the user's settings (language, automatic update, theme and sound), which are
 * kept as "key/value" lines in the encrypted protect.dat. OnCreate binds the views and reads the
 * caller's extras, then calls GetProfile, which decrypts the profile to Temp.txt and hands the
 * values to LoadSetting; Save runs the reverse path through GetFavorite and UpdateProfile and then
 * reopens MainPage. The update button checks connectivity on a worker thread and then opens a
 * SignalR hub connection. Its callbacks either download and unpack an update archive and record
 * the new version, or append incoming notes to notes.dat. Backup zips two data files into an
 * "English" folder on external storage, restore unzips a user-picked archive into the personal
 * folder, and a static helper keeps game scores in Game1Score.dat.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.PM;
using Android.Graphics.Drawables;

using Java.Util.Zip;
using System.IO;
using Android.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using Android.Provider;
using System.Net.NetworkInformation;
using Microsoft.AspNet.SignalR.Client;


namespace English_Course
{
	[Activity(Label = "تنظیمات",Theme ="@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
	public partial class Settings : Activity
	{
		#region<Variables>

		static int arrayRooms = 1;
		string[,] titleRooms;
		string[] Profile;
		/// <summary>
		/// dbprofile has ten slots and GetProfile fills one slot per decrypted line, so a profile
		/// longer than ten lines throws there; SaveNote also uses slot 0 as scratch while it reads
		/// notes.dat.
		/// </summary>
		string[][] dbprofile, dbLocation, dbFavorite;
		public List<string>
		DBActivation,
		DBMyBox1,
		DBMyBox2,
		DBNote,
		DBProfile;

		/// <summary>
		/// Full path of protect.dat in the personal folder; OnCreate sets it before GetProfile and
		/// UpdateProfile decrypt it.
		/// </summary>
		string localPath;


		RadioButton rdEN, rdFA, rdT1, rdT2;
		CheckBox chkUpdate, chkSound;
		Button btnUpdate, btnBackUP, btnBackUP2,btn1;
		ScrollView linBack;


		/// <summary>
		/// Written as a side effect of IsNetworkAvailable.
		/// </summary>
		bool isOnline;
		/// <summary>
		/// Starts as the "Version" extra and is replaced by the downloaded version once
		/// DownloadUpdate finishes.
		/// </summary>
		string Version;
		/// <summary>
		/// Starts as the "noteCount" extra and goes up by one for each non-empty note the hub
		/// sends.
		/// </summary>
		int noteCount;

		View actionBar;
		string documentsPath;

		/// <summary>
		/// Replaced each time DrawerMenu runs, so OnCloseMenuClick dismisses the most recent popup.
		/// </summary>
		PopupWindow popupWindowHelp;
		string desPath;

		public Microsoft.AspNet.SignalR.Client.IHubProxy proxy9;
		/// <summary>
		/// A new connection and proxy are created on every successful update check.
		/// </summary>
		public Microsoft.AspNet.SignalR.Client.HubConnection hub9;
		WebClient webClient;
		/// <summary>
		/// localPathTemp is the shared Temp.txt that holds decrypted profile text; GetProfile,
		/// SaveUpdate and UpdateProfile all write it.
		/// </summary>
		string localPathU, localPathTemp;
		/// <summary>
		/// GetFavorite fills these and UpdateProfile writes them out; lang and theme keep their old
		/// values (null at first) when neither radio button of a pair is checked.
		/// </summary>
		string lang, update, theme, sound;
		/// <summary>
		/// Carries the version from the hub callback to DownloadUpdate, which takes no parameter.
		/// </summary>
		string pendingVersion;

		#endregion



		#region<Start Point>
		protected override void OnCreate(Bundle bundle)
		{
			EXTERNAL.Touch.Hook.HookActivity(this);
			base.OnCreate(bundle);
			// Create your application here
			if(SplashScreen.Lang=="fa")
				SetContentView(Resource.Layout.Settings);
			else
				SetContentView(Resource.Layout.SettingsEn);

			btn1 = FindViewById<Button>(Resource.Id.btn1);

			rdEN = FindViewById<RadioButton>(Resource.Id.rdEN);
			rdFA = FindViewById<RadioButton>(Resource.Id.rdFA);
			rdT1 = FindViewById<RadioButton>(Resource.Id.rdT1);
			rdT2 = FindViewById<RadioButton>(Resource.Id.rdT2);

			chkUpdate = FindViewById<CheckBox>(Resource.Id.chkUpdate);
			chkSound = FindViewById<CheckBox>(Resource.Id.chkSound);
			btnUpdate = FindViewById<Button>(Resource.Id.btnUpdate);
			btnBackUP = FindViewById<Button>(Resource.Id.btnBackUP);
			btnBackUP2 = FindViewById<Button>(Resource.Id.btnBackUP2);

			linBack = FindViewById<ScrollView>(Resource.Id.linBack);

			TextView tw1 = FindViewById<TextView>(Resource.Id.textView1);
			TextView tw2 = FindViewById<TextView>(Resource.Id.textView2);
			TextView tw3 = FindViewById<TextView>(Resource.Id.textView3);
			TextView tw4 = FindViewById<TextView>(Resource.Id.textView4);
			TextView tw5 = FindViewById<TextView>(Resource.Id.textView5);

			// The dark theme gets the BorderLight frame and every other theme gets BorderBlack.
			if (SplashScreen.MyTheme == "dark")
				linBack.SetBackgroundResource(Resource.Drawable.BorderLight);
			else
				linBack.SetBackgroundResource(Resource.Drawable.BorderBlack);

			if (SplashScreen.Lang != "fa")
				Title = "Settings";

			if (SplashScreen.Lang == "fa")
			{
				btn1.Typeface = SplashScreen.font;
				btnUpdate.Typeface = SplashScreen.font;
				btnBackUP.Typeface = SplashScreen.font;
				btnBackUP2.Typeface = SplashScreen.font;

				rdEN.Typeface = SplashScreen.font;
				rdFA.Typeface = SplashScreen.font;
				rdT1.Typeface = SplashScreen.font;
				rdT2.Typeface = SplashScreen.font;
				chkUpdate.Typeface = SplashScreen.font;
				chkSound.Typeface = SplashScreen.font;

				tw1.Typeface = SplashScreen.font;
				tw2.Typeface = SplashScreen.font;
				tw3.Typeface = SplashScreen.font;
				tw4.Typeface = SplashScreen.font;
				tw5.Typeface = SplashScreen.font;
			}

			// documentsPath and localPath must be set before GetProfile, because it decrypts
			// localPath and writes Temp.txt under documentsPath.
			documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			dbprofile = new string[10][];
			Profile = new string[5];
			localPath = System.IO.Path.Combine(documentsPath, "protect.dat");
			// The starting intent has to carry the "noteCount" and "Version" extras, because these
			// casts read them unconditionally.
			noteCount = (int)Intent.Extras.Get("noteCount");
			Version = (string)Intent.Extras.Get("Version");
			// GetProfile also runs LoadSetting, which needs the views found above.
			GetProfile();

			// Attached after LoadSetting has set chkUpdate, so that initial state does not fire
			// the handler; LoadSetting sets the button's visibility itself.
			chkUpdate.CheckedChange += OnAutoUpdateCheckedChange;

			if (SplashScreen.Lang == "fa")
				btn1.Typeface = SplashScreen.font;

			btn1.Click += OnSaveClick;
			btnUpdate.Click += OnCheckUpdateClick;
			btnBackUP.Click += OnBackUpClick;
			btnBackUP2.Click += OnRestoreClick;

			#region<ActionBar>
			// Replaces the default title area with a custom view whose back button opens the
			// drawer popup.
			actionBar = LayoutInflater.Inflate(Resource.Layout.CustomActionBarLayout, null);
			ActionBar.SetCustomView(actionBar, new ActionBar.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, GravityFlags.Right | GravityFlags.CenterVertical));
			ToggleDisplayOption(ActionBarDisplayOptions.ShowCustom);
			actionBar.FindViewById<ImageButton>(Resource.Id.btnBackToMain).Click += OnMenuButtonClick;
			#endregion
		}
		#endregion



		#region<Right Menu item 1>
		private void OnMenuButtonClick(object sender, EventArgs e)
		{
			DrawerMenu();
		}

		private void ToggleDisplayOption(ActionBarDisplayOptions option)
		{
			// XOR flips only the given bit: if ShowCustom was off it turns on, and if it was on it
			// turns off. The mask argument makes SetDisplayOptions leave every other flag as it
			// was.
			ActionBarDisplayOptions options = ActionBar.DisplayOptions ^ option;
			ActionBar.SetDisplayOptions(options, option);
		}
		#endregion

		#region<Right Menu item 2>
		private void OnHelpClick(object sender, EventArgs e)
		{
			// Opens the web address in whatever app handles ACTION_VIEW for that URI, usually a
			// browser.
			Android.Net.Uri u = Android.Net.Uri.Parse(SplashScreen.WebAddress);
			Intent x = new Intent(Intent.ActionView, u);
			StartActivity(x);
		}

		private void OnCloseMenuClick(object sender, EventArgs e)
		{
			popupWindowHelp.Dismiss();
		}
		#endregion

		void DrawerMenu()
		{
			// Builds a new popup from the DrawerMenu layout on every call, with the full screen
			// width and its content height.
			View customView = ((LayoutInflater)this.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.DrawerMenu, null);
			popupWindowHelp = new PopupWindow(customView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
			popupWindowHelp.Focusable = true;
			// Together with OutsideTouchable, the background drawable lets a touch outside the
			// popup dismiss it.
			popupWindowHelp.SetBackgroundDrawable(new ColorDrawable());
			popupWindowHelp.OutsideTouchable = true;
			popupWindowHelp.AnimationStyle = Resource.Style.Animation_Popup_Top;

			Button btn1 = ((Button)customView.FindViewById(Resource.Id.btnCloseMenu));
			TextView tw6 = ((TextView)customView.FindViewById(Resource.Id.helpTelegram));
			TextView tw7 = ((TextView)customView.FindViewById(Resource.Id.textView1));

			if (SplashScreen.Lang == "fa")
			{
				btn1.Typeface = SplashScreen.font;
				tw6.Typeface = SplashScreen.font;
				tw7.Typeface = SplashScreen.font;
			}
			else
			{
				tw7.Text = "Menu";
				btn1.Text = "Check for update";
			}

			if (SplashScreen.Lang == "fa")
				tw6.Text = "راهنمایی | ارتباط با من";
			else
				tw6.Text = "Help | Telegram";

			if (SplashScreen.Lang == "fa")
			{
				btn1.Typeface = SplashScreen.font;
				tw6.Typeface = SplashScreen.font;
				tw7.Typeface = SplashScreen.font;
			}

			btn1.Click += OnCloseMenuClick;
			// linBack serves only as the anchor that provides the window; the popup is centred on
			// the screen.
			popupWindowHelp.ShowAtLocation(linBack, GravityFlags.Center, 0, 0);
			tw6.Clickable = true;
			tw6.Click += OnHelpClick;
		}

		private void OnCheckUpdateClick(object sender, EventArgs e)
        {
			// isOn is captured by both lambdas; the worker thread writes it before it posts
			// afterCheckConnection, so the UI-thread action reads the finished result.
			bool isOn = false;
			Action afterCheckConnection = () =>
			{
				if (isOn == false)
				{
					if (SplashScreen.Lang == "fa")
						Toast.MakeText(this, "لطفا به اینترنت متصل شوید", ToastLength.Short).Show();
					else
						Toast.MakeText(this, "No internet connection", ToastLength.Short).Show();
				}
				else
				ConnectUpdateNote(Version);
			};
            try
			{
				// The check includes a ping that can block for up to five seconds, so it runs off
				// the UI thread, and the toast or hub connection returns through RunOnUiThread.
				// This catch covers only creating and starting the thread, not exceptions thrown
				// inside the worker.
				new Thread(() =>
				{
					isOn = IsNetworkAvailable(); //is the phone connected to a network
					this.RunOnUiThread(afterCheckConnection);
				}).Start();
            }
            catch
			{
				if (SplashScreen.Lang == "fa")
					Toast.MakeText(this, "لطفا به اینترنت متصل شوید", ToastLength.Short).Show();
				else
					Toast.MakeText(this, "No internet connection", ToastLength.Short).Show();
			}
        }

		bool IsNetworkAvailable()
		{
			var connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
			var activeConnection = connectivityManager.ActiveNetworkInfo;
			// The && chain stops early, so no ping is sent when there is no active connected
			// network; true requires a network and a successful ping.
			return isOnline = (activeConnection != null) && activeConnection.IsConnected && CheckInternetConnection2();
		}

		/// <summary>
		/// Pings the host part of the web address with a 32-byte payload and a 5000 ms timeout. Any
		/// status other than Success, such as TimedOut, gives false, and so does a PingException;
		/// other exceptions reach the caller.
		/// </summary>
		public static bool CheckInternetConnection2()
		{
			Ping ping = new Ping();
			string host = new System.Uri(SplashScreen.WebAddress).Host;
			byte[] buffer = new byte[32];
			int timeout = 5000;
			PingOptions pingOptions = new PingOptions();
			try
			{
				PingReply reply = ping.Send(host, timeout, buffer, pingOptions);
				return (reply.Status == IPStatus.Success);
			}
			catch (PingException)
			{
				return false;
			}
		}

		/// <summary>
		/// Packs Access.txt and Favorite.txt from the root of the personal folder into
		/// English/Premium.zip on external storage. Any failure, such as a missing source file or
		/// storage that can't be written, shows the failure toast.
		/// </summary>
		private void OnBackUpClick(object sender, EventArgs e)
		{
			String[] subdir = new String[2];
			String[] fname = new String[2];
			subdir[0] = "/";
			subdir[1] = "/";
			fname[0] = "Access.txt";
			fname[1] = "Favorite.txt";
			try
			{
				ZipFiles(subdir, fname, "Premium.zip");
				if (SplashScreen.Lang != "fa")
				{
					Toast.MakeText(this, "Back-up file was updated", ToastLength.Short).Show();
				}
				else
				{
					Toast.MakeText(this, "بک آپ با موفقیت به روز شده", ToastLength.Long).Show();
				}
			} 
			catch
			{
				if (SplashScreen.Lang != "fa")
					Toast.MakeText(this, "Fail when updating back-up file", ToastLength.Short).Show();
				else
					Toast.MakeText(this, ".بک آپ به درستی به روز رسانی نشده است", ToastLength.Short).Show();
			}
		}


        void OnRestoreClick(object sender, EventArgs e)
        {
			Intent intent = new Intent();
			intent.SetType("application/*");
			intent.SetAction(Intent.ActionGetContent);
			// Request code 0 is passed, but OnActivityResult does not check the request code and
			// handles any Ok result.
			StartActivityForResult(Intent.CreateChooser(intent, "Select back-up file"), 0);
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// A cancelled picker or a result with no intent does nothing.
			if (resultCode == Result.Ok)
			{
				if (data == null)
				{
					return;
				}
				Android.Net.Uri uri = data.Data;
				desPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/";
				try
				{
					String pathHolder = GetPathFromUri(uri);
					if (pathHolder != null)
					{
						unzip(pathHolder, desPath);
						if (SplashScreen.Lang != "fa")
						{
							Toast.MakeText(this, "Back-up file was restored", ToastLength.Short).Show();
						}
						else
						{
							Toast.MakeText(this, ".بک آپ با موفقیت بازگردانی شد", ToastLength.Short).Show();
						}
					} 
					else
					{
						unzip(uri.Path, desPath);
						if (SplashScreen.Lang != "fa")
						{
							Toast.MakeText(this, "Back-up file was restored", ToastLength.Short).Show();
						}
						else
						{
							Toast.MakeText(this, ".بک آپ با موفقیت بازگردانی شد", ToastLength.Short).Show();
						}
					}
				}
				catch
				{
					if (SplashScreen.Lang != "fa")
						Toast.MakeText(this, "Fail when restoring back-up file", ToastLength.Short).Show();
					else
						Toast.MakeText(this, ".بک آپ به درستی بازگردانی نشده است", ToastLength.Short).Show();
				}
			}
		}
		/// <summary>
		/// Queries only the _data column and reads it from the first row; GetColumnIndexOrThrow
		/// throws when the provider has no such column.
		/// </summary>
		String GetPathFromUri(Android.Net.Uri uri)
		{
			String res = null;
			String[] projection = { MediaStore.Images.Media.InterfaceConsts.Data };
			using (Android.Database.ICursor cursor = this.ManagedQuery(uri, projection, null, null, null))
			{
				if (cursor != null)
				{
					int columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data);
					cursor.MoveToFirst();
					res = cursor.GetString(columnIndex);
				}
			}
			return res;
		}

		#region <Update>
		void OnAutoUpdateCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
			// With automatic update checked, the manual update button is hidden.
			if (chkUpdate.Checked==true)
				btnUpdate.Visibility = ViewStates.Gone;
            else
				btnUpdate.Visibility = ViewStates.Visible;
		}
		#endregion

		public async void ConnectUpdateNote(string currentVersion)
		{
			// The handlers are registered before Start so that calls the hub makes after
			// AddToGroup reach them. A failed Start returns silently with no toast.
			hub9 = new Microsoft.AspNet.SignalR.Client.HubConnection(SplashScreen.WebAddress);
			proxy9 = hub9.CreateHubProxy("AppHub");
			proxy9.On<string>("updateAvailable", OnUpdateAvailable);
			proxy9.On<string, string>("ReceiveMessageNote", OnReceiveMessageNote);
			try
			{
				await hub9.Start();
			}
			catch
			{
				return;
			}
			await proxy9.Invoke("AddToGroup", SplashScreen.version, SplashScreen.noteCount, "0");
		}

		/// <summary>
		/// Runs on a SignalR thread. "0" means there is no newer version, and any other value is
		/// treated as the new version and downloaded on the UI thread.
		/// </summary>
		private void OnUpdateAvailable(string newversion)
		{
			if (newversion != "0")
			{
				RunOnUiThread(() =>
				{
					pendingVersion = newversion;
					DownloadUpdate();
				});
			}
			else
				RunOnUiThread(ShowNoUpdate);
		}

		private void ShowNoUpdate()
		{
			if (SplashScreen.Lang == "fa")
				Toast.MakeText(this, "نسخه جدیدی موجود نیست", ToastLength.Short).Show();
			else
				Toast.MakeText(this, "No new version available", ToastLength.Short).Show();
		}

		private void OnReceiveMessageNote(string eng, string fa)
		{
			// Notes with empty English text are ignored; others are appended and counted on the UI
			// thread.
			RunOnUiThread(() =>
			{
				if (eng != "")
				{
					SaveNote(eng, fa);
					noteCount = noteCount + 1;
				}
			});
		}

		/// <summary>
		/// Only the first two entries of each array are used, so both arrays need at least two
		/// items. A path such as dataPath + "/" + "Access.txt" becomes the entry named
		/// "Access.txt", the text after the last '/'. FileMode.Create overwrites an earlier zip
		/// with the same name.
		/// </summary>
		public void ZipFiles(String[] subdirectory, String[] filename, String zipname)
		{
			String dataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			String[] paths = new String[2];
			paths[0] = Path.Combine(dataPath + subdirectory[0], filename[0]);
			paths[1] = Path.Combine(dataPath + subdirectory[1], filename[1]);
			Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DataDirectory.Path);
			Java.IO.File folder2 = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, "English");
			if (!folder2.Exists())
			{
				folder2.Mkdirs();
			}
			using (System.IO.FileStream fsOut = new System.IO.FileStream(Path.Combine(folder2.ToString(), zipname), System.IO.FileMode.Create))
			using (ZipOutputStream zipStream = new Java.Util.Zip.ZipOutputStream(fsOut))
			{
				for (int fileCount = 0; fileCount < paths.Length; fileCount++)
				{
					string filepath = paths[fileCount];
					string entryName = paths[fileCount].Substring(paths[fileCount].LastIndexOf("/") + 1);
					ZipEntry newEntry = new ZipEntry(entryName);
					// PutNextEntry closes the previous entry, so the single CloseEntry after the
					// loop only closes the last one.
					zipStream.PutNextEntry(newEntry);
					byte[] data = System.IO.File.ReadAllBytes(filepath);
					zipStream.Write(data);
				}
				zipStream.CloseEntry();
				zipStream.Close();
				zipStream.Dispose();
				fsOut.Dispose();
			}
		}

		/// <summary>
		/// Single-file form of ZipFiles: it writes one entry, named after the file, to
		/// English/zipname on external storage.
		/// </summary>
		public void Compress(String subdirectory, String filename, String zipname)
		{
			String dataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			String paths;
			paths = Path.Combine(dataPath + subdirectory, filename);
			Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DataDirectory.Path);
			Java.IO.File folder2 = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, "English");
			if (!folder2.Exists())
			{
				folder2.Mkdirs();
			}
			using (System.IO.FileStream fsOut = new System.IO.FileStream(Path.Combine(folder2.ToString(), zipname), FileMode.Create))
			using (ZipOutputStream zipStream = new Java.Util.Zip.ZipOutputStream(fsOut))
			{
				string filepath = paths;
				string entryName = paths.Substring(paths.LastIndexOf("/") + 1);
				ZipEntry newEntry = new ZipEntry(entryName);
				zipStream.PutNextEntry(newEntry);
				byte[] data = System.IO.File.ReadAllBytes(filepath);
				zipStream.Write(data);
				zipStream.CloseEntry();
				zipStream.Close();
				zipStream.Dispose();
				fsOut.Dispose();
			}
		}

		/// <summary>
		/// Extracts each entry below strDestFolderPath and overwrites existing files through
		/// File.Create.
		/// </summary>
		public void unzip(string strSourcePath, string strDestFolderPath)
		{
			using (Java.Util.Zip.ZipInputStream inStream = new Java.Util.Zip.ZipInputStream(System.IO.File.OpenRead(strSourcePath)))
			{
				ZipEntry zipEntry;
				while ((zipEntry = inStream.NextEntry) != null)
				{
					// Entries whose full path falls outside the destination are skipped. For
					// example, with destination "/d/files" the entry "../x" resolves to "/d/x",
					// which does not start with "/d/files/". The second test lets through an entry
					// that resolves to the folder itself.
					string destRoot = Path.GetFullPath(strDestFolderPath).TrimEnd('/') + "/";
					string targetPath = Path.GetFullPath(Path.Combine(strDestFolderPath, zipEntry.Name));
					if (!targetPath.StartsWith(destRoot, StringComparison.Ordinal) && targetPath + "/" != destRoot)
						continue;
					string directoryName = Path.GetDirectoryName(zipEntry.Name);
					string fileName = Path.GetFileName(zipEntry.Name);
					directoryName = Path.Combine(strDestFolderPath, directoryName);
					if (directoryName.Length > 0)
					{
						Directory.CreateDirectory(directoryName);
					}
					// Directory entries such as "sub/" have an empty file name, so only their
					// folder is created.
					if (fileName != String.Empty)
					{
						using (FileStream sw = System.IO.File.Create(Path.Combine(strDestFolderPath, zipEntry.Name)))
						{
							int dataLength = 2048;
							byte[] data = new byte[dataLength];
							while (true)
							{
								// Copies in 2048-byte chunks until Read returns zero or less,
								// which marks the end of the current entry.
								dataLength = inStream.Read(data, 0, data.Length);
								if (dataLength > 0)
									sw.Write(data, 0, dataLength);
								else
									break;
							}
						}
					}
				}
			}
		}


        #region<Update APK>
        async void DownloadUpdate()
		{
			// Copied before the first await, because another updateAvailable callback can
			// overwrite the field while the download runs.
			string newversion = pendingVersion;
			webClient = new WebClient();
			var uri = new System.Uri(SplashScreen.WebAddress + "/Updates/update.zip");

			byte[] data = null;

			try
			{
				// Any download error, including cancellation, ends the method silently: nothing is
				// written, the version is not recorded, and no toast is shown.
				data = await webClient.DownloadDataTaskAsync(uri);
			}
			catch (System.Threading.Tasks.TaskCanceledException)
			{
				return;
			}
			catch
			{
				return;
			}

			string fileToWriteTo = "English.zip";
			localPathU = Path.Combine(documentsPath, fileToWriteTo);

			using (var stream = new FileStream(localPathU, FileMode.OpenOrCreate))
			{
				await stream.WriteAsync(data, 0, data.Length);
				// Closed before unzip so that all written bytes are on disk before the archive is
				// read back from the same path.
				stream.Close();
				unzip(localPathU, documentsPath);
			}
			// The version is recorded only after the archive has been unpacked, and the Version
			// field changes last.
			SaveUpdate(newversion);
			if (SplashScreen.Lang == "fa")
				Toast.MakeText(this, "به روز رسانی دریافت شد", ToastLength.Short).Show();
			else
				Toast.MakeText(this, "Update downloaded", ToastLength.Short).Show();
			Version = newversion;
		}
		#endregion



		#region <NoteUpdate>
		/// <summary>
		/// Decrypts the profile, replaces its fourth line (index 3) with "Version/" plus the
		/// version, for example "Version/2.1", re-encrypts it and deletes the temp file. The
		/// profile must have at least four lines; LoadSetting shows this line as the auto-update
		/// checkbox text.
		/// </summary>
		protected void SaveUpdate(string version)
		{
			string filename = "protect.dat";
			string localPath = System.IO.Path.Combine(documentsPath, filename);

			localPathTemp = System.IO.Path.Combine(documentsPath, "Temp.txt");
			CryptoStuff.Decryption("fire", localPath, localPathTemp);
			var res = System.IO.File.ReadAllLines(localPathTemp);
			res[3] = "Version/" + version;
			System.IO.File.WriteAllLines(localPathTemp, res);
			CryptoStuff.Encryption("fire", localPathTemp, localPath);
			System.IO.File.Delete(localPathTemp);
		}

		protected void SaveNote(string engNote,string faNote)
		{
			string filename = "notes.dat", localPath;

			localPath = System.IO.Path.Combine(documentsPath, filename);

			using (System.IO.StreamWriter sw = new System.IO.StreamWriter(localPath, true))
			{
				// Each note is appended as "0/english/persian", for example "0/hi/salam"; a '/'
				// inside a note adds extra fields when the line is split.
				sw.WriteLine("0/" + engNote + "/" + faNote);
			}
			int i = 0;

			using (System.IO.StreamReader sr = new System.IO.StreamReader(localPath))
			{
				String line;
				while ((line = sr.ReadLine()) != null)
				{
					dbprofile[0] = line.Split(new char[] { '/' });
					if (dbprofile[0][0] == "0")
						i++;
				}
			}
		}
		#endregion

		#region<GetProfile.txt>
		/// <summary>
		/// Each decrypted line is split on '/', and Profile[k] takes the second field of line k for
		/// k from 0 to 4. The profile therefore needs at least five lines, each containing a '/',
		/// or the indexing throws during OnCreate.
		/// </summary>
		void GetProfile()
		{
			localPathTemp = System.IO.Path.Combine(documentsPath, "Temp.txt");
			CryptoStuff.Decryption("fire", localPath, localPathTemp);
			int i = 0;
			using (System.IO.StreamReader sr = new System.IO.StreamReader(localPathTemp))
			{
				String line;
				while ((line = sr.ReadLine()) != null)
				{
					dbprofile[i] = line.Split(new char[] { '/' });
					i++;
				}
			}
			Profile[0] = dbprofile[0][1].ToString();
			Profile[1] = dbprofile[1][1].ToString();
			Profile[2] = dbprofile[2][1].ToString();
			Profile[3] = dbprofile[3][1].ToString();
			Profile[4] = dbprofile[4][1].ToString();
			LoadSetting();
		}

		public void LoadSetting()
		{
			if (Profile[0] == ("en"))
				rdEN.Checked = true;
			else
				rdFA.Checked = true;

			if (Profile[1] == ("1"))
			{
				chkUpdate.Checked = true;
				btnUpdate.Visibility = ViewStates.Gone;
			}
			else
			{
				chkUpdate.Checked = false;
				btnUpdate.Visibility = ViewStates.Visible;
			}

			chkUpdate.Text = Profile[3];

			if (Profile[2] == ("dark"))
				rdT1.Checked = true;
			else
				rdT2.Checked = true;

			if (Profile[4] == "1")
				chkSound.Checked = true;
			else
				chkSound.Checked = false;
		}
		#endregion

		#region<UpdateProfile.txt>
		public void GetFavorite()
		{
			// Each value is assigned only when its radio button is checked, so with neither button
			// checked the previous value stays.
			if (rdEN.Checked == true)
				lang = "en";

			if (rdFA.Checked == true)
				lang = "fa";

			if (chkUpdate.Checked == true)
				update = "1";
			else
				update = "0";

			if (rdT1.Checked == true)
				theme = "dark";

			if (rdT2.Checked == true)
				theme = "black";

			if (chkSound.Checked == true)
				sound = "1";
			else
				sound = "0";
		}

		private void OnSaveClick(object sender, EventArgs e)
		{
			UpdateProfile();
		}

		public void UpdateProfile()
		{
			GetFavorite();
			localPathTemp = System.IO.Path.Combine(documentsPath, "Temp.txt");
			CryptoStuff.Decryption("fire", localPath, localPathTemp);
			string[] res = System.IO.File.ReadAllLines(localPathTemp);

			res[0] = dbprofile[0][0] + "/" + lang;
			res[1] = dbprofile[1][0] + "/" + update;
			res[2] = dbprofile[2][0] + "/" + theme;
			res[4] = dbprofile[4][0] + "/" + sound;

			SplashScreen.MyTheme = theme;
			System.IO.File.WriteAllLines(localPathTemp, res);
			CryptoStuff.Encryption("fire", localPathTemp, localPath);
			System.IO.File.Delete(localPathTemp);

			// The static values on SplashScreen are what other screens read, so they are updated
			// before MainPage is started again in the new language and theme.
			SplashScreen.Lang = lang;
			SplashScreen.MyTheme = theme;
			SplashScreen.Sound = sound;

			Finish();
			Intent intMain = new Intent(this, typeof(MainPage));
			StartActivity(intMain);
		}

		#endregion

		#region<Back button>
        public override void OnBackPressed()
        {
            // The base call finishes this activity, and a new MainPage is then started on top.
            base.OnBackPressed();
			Intent back = new Intent(this, typeof(MainPage));
			StartActivity(back);
		}
		#endregion



		#region<Game1 score>
		public class Game1Model
		{
			public decimal Time { get; set; }
			public string Level { get; set; }
		}

		// keeps one "level/time" line per level of the word-pair game
		public static Task<string> InsertOrUpdateGame1Score(Game1Model model)
		{
			// The file work runs on the thread pool. The task's result is "Inserted" or "Updated",
			// and a missing file starts as an empty list.
			return Task.Run(() =>
			{
				string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Game1Score.dat");
				List<string> lines = new List<string>();
				if (File.Exists(path))
					lines.AddRange(File.ReadAllLines(path));
				string result = "Inserted";
				// Matches on the text before the first '/'; only the first matching line is
				// replaced. For example, "2/14.5" with Level "2" and Time 12 becomes "2/12". Time
				// is formatted with the current culture, so the decimal separator can be ',' in
				// some locales.
				int index = lines.FindIndex(l => l.Split('/')[0] == model.Level);
				if (index >= 0)
				{
					lines[index] = model.Level + "/" + model.Time;
					result = "Updated";
				}
				else
				{
					lines.Add(model.Level + "/" + model.Time);
				}
				File.WriteAllLines(path, lines);
				return result;
			});
		}
		#endregion

		#region<OnDestroy>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			// After the base teardown, the managed peer is disposed and a full garbage collection
			// is forced.
			base.Dispose();
			GC.Collect();
		}
        #endregion
    }
}
