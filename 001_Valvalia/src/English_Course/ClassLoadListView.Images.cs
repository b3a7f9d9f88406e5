/*
 * Picks one image from the app's assets for a list screen and returns it as a Drawable. The choice
 * depends on two strings: the item name passed in, and the list name held in the class field
 * _ListName. Both are compared against entries fetched from StringTable by number, and the asset
 * path is looked up the same way. The asset manager is reached through _Page.ApplicationContext,
 * and neither _ListName nor _Page is changed here. If no rule matches, the path is built from the
 * item name. If opening the chosen asset fails, a fixed fallback image is used.
 */
using Android.App;
using Android.Views;
using Android.Graphics;
using Android.Runtime;
using Android.Content;
using Android.OS;
using Android.Content.PM;
using System.Security.Cryptography;
using Android.Preferences;
using Android.Util;
using Android;
using Android.Media;
using static Android.App.ActivityManager;
using Android.Graphics.Drawables;


using static Android.Graphics.Bitmap;
using System.Net.Sockets;
using static Android.OS.PowerManager;
using static Android.Text.Style.TtsSpan;
using Android.Text.Style;
using Android.Text;
using System.IO;
using Android.Database;
using Android.Net;
using System.Resources;
using Android.Content.Res;

namespace English_Course
{
    public partial class ClassLoadListView : Activity
    {
        #region Load jpg
        /// <summary>
        /// Returns the image for one item. Callers only need to set _ListName and _Page before
        /// calling. The result comes from a single if/else chain, so the first matching rule wins
        /// and later rules are never checked.
        /// </summary>
        public Drawable SetImaging(string name)
        {
            // Declared outside the try so that both the try and the catch can assign it, and the
            // return after them can use whichever stream was opened.
            System.IO.Stream ims = null;
            // Every lookup and every Assets.Open call sits inside this try. If Open throws, for
            // example because no asset exists at a path built from the name, the bare catch below
            // takes over. The catch also handles any exception thrown by StringTable.Get.
            try
            {
                if (_ListName == StringTable.Get(17672))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(17872));
                else
                if (_ListName == StringTable.Get(17680))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(17900));
                else
                if (_ListName == StringTable.Get(17688))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(17928));
                else
                if (_ListName == StringTable.Get(17696))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(17956));
                else
                if (_ListName == StringTable.Get(17984))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(17992));
                else
                if (_ListName == StringTable.Get(18020))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18028));
                else
                if (name == StringTable.Get(17420) || name == StringTable.Get(17428) || name == StringTable.Get(17436)
                    || name == StringTable.Get(17444) || name == StringTable.Get(17452) || name == StringTable.Get(17460)
                    || name == StringTable.Get(17468) || name == StringTable.Get(17476) || name == StringTable.Get(17484)
                    || _ListName == StringTable.Get(17420) || _ListName == StringTable.Get(17428) || _ListName == StringTable.Get(17436)
                    || _ListName == StringTable.Get(17444) || _ListName == StringTable.Get(17452) || _ListName == StringTable.Get(17460)
                    || _ListName == StringTable.Get(17468) || _ListName == StringTable.Get(17476) || _ListName == StringTable.Get(17484))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(15180));
                else
                if (name == StringTable.Get(18056) || name == StringTable.Get(18066) || name == StringTable.Get(18076)
                    || name == StringTable.Get(18086) || name == StringTable.Get(18096) || name == StringTable.Get(18106)
                    || name == StringTable.Get(18116)
                    || _ListName == StringTable.Get(18056) || _ListName == StringTable.Get(18066) || _ListName == StringTable.Get(18076)
                    || _ListName == StringTable.Get(18086) || _ListName == StringTable.Get(18096) || _ListName == StringTable.Get(18106)
                    || _ListName == StringTable.Get(18116))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18126));
                else
                if (name == StringTable.Get(17576) || name == StringTable.Get(17584) || name == StringTable.Get(17592)
                    || name == StringTable.Get(17600) || name == StringTable.Get(17608) || name == StringTable.Get(17616)
                    || name == StringTable.Get(17624))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(15268));
                else
                if (name == StringTable.Get(17632) || name == StringTable.Get(17640) || name == StringTable.Get(17648)
                    || name == StringTable.Get(17656) || name == StringTable.Get(17664)
                    || _ListName == StringTable.Get(17632) || _ListName == StringTable.Get(17640) || _ListName == StringTable.Get(17648)
                    || _ListName == StringTable.Get(17656) || _ListName == StringTable.Get(17664) || _ListName == StringTable.Get(18168))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(15394));
                else
                if (_ListName == StringTable.Get(17576) || _ListName == StringTable.Get(17584) || _ListName == StringTable.Get(17592)
                    || _ListName == StringTable.Get(17600) || _ListName == StringTable.Get(17608) || _ListName == StringTable.Get(17616)
                    || _ListName == StringTable.Get(17624) || _ListName == StringTable.Get(18176))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(15268));
                else
                if (_ListName == StringTable.Get(17122))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18184) + name + StringTable.Get(12894));
                else
                if (_ListName == StringTable.Get(17860))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(15310));
                else
                if (_ListName == StringTable.Get(17836))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(15438));
                else
                if (name == StringTable.Get(2516))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18210));
                else
                if (_ListName == StringTable.Get(2416) || _ListName == StringTable.Get(17134) || _ListName == StringTable.Get(17150)
                    || _ListName == StringTable.Get(17166) || _ListName == StringTable.Get(17182) || _ListName == StringTable.Get(17198)
                    || _ListName == StringTable.Get(17214) || _ListName == StringTable.Get(17230) || _ListName == StringTable.Get(17246)
                    || _ListName == StringTable.Get(17262) || _ListName == StringTable.Get(17278) || _ListName == StringTable.Get(18248)
                    || _ListName == StringTable.Get(18266))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(15224));
                else
                if (name == StringTable.Get(18284) || name == StringTable.Get(18306) || name == StringTable.Get(18328))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18350));
                else
                if (name == StringTable.Get(18390) || name == StringTable.Get(18410) || name == StringTable.Get(18430))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18450));
                else
                if (name == StringTable.Get(18488) || name == StringTable.Get(18506) || name == StringTable.Get(18524))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18542));
                else
                if (name == StringTable.Get(18578) || name == StringTable.Get(18600) || name == StringTable.Get(18622))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18644));
                else
                if (name == StringTable.Get(7956) || name == StringTable.Get(7974) || name == StringTable.Get(7992))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18684));
                else
                if (name == StringTable.Get(18720) || name == StringTable.Get(18742) || name == StringTable.Get(18764))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18786));
                else
                if (name == StringTable.Get(18826) || name == StringTable.Get(18840) || name == StringTable.Get(18854))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18868));
                else
                if (name == StringTable.Get(18900) || name == StringTable.Get(18920) || name == StringTable.Get(18940))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(18960));
                else
                if (name == StringTable.Get(18998) || name == StringTable.Get(19014) || name == StringTable.Get(19030))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(19046));
                else
                if (name == StringTable.Get(19080) || name == StringTable.Get(19100) || name == StringTable.Get(19120))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(19140));
                else
                if (name == StringTable.Get(12954) || name == StringTable.Get(19178) || name == StringTable.Get(19190))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(19202));
                else
                if (name == StringTable.Get(19232) || name == StringTable.Get(19246) || name == StringTable.Get(19260))
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(19274));
                else
                    ims = _Page.ApplicationContext.Assets.Open(StringTable.Get(19306) + name + StringTable.Get(12894));
            }
            catch
            {
                // Fixed fallback used for any failure in the try. This second Open is not guarded,
                // so if this asset cannot be opened either, the exception leaves the method.
                ims = _Page.ApplicationContext.Assets.Open("files/page_general2.jpg");
            }
            // Decodes whichever stream was opened into a Drawable. Null is passed as the source
            // name, so no name is attached to the result. This single return serves both the
            // normal path and the fallback path.
            return Drawable.CreateFromStream(ims, null);
        }
        #endregion
    }
}
