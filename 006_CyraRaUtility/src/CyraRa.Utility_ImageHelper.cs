using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace CyraRa.Utility
{
    /// <summary>
    /// Loads the provider and rule images into two ImageLists once, at construction.
    /// GetProviderIndex and GetRuleIndex return positions in these lists.
    /// </summary>
    public class ImageHelper
    {
        //싱글톤 패턴으로 작성    
        public static readonly ImageHelper Instance = new ImageHelper();

        //프로바이더 해시테이블    
        private Hashtable _providerTable = new Hashtable();
        //룰 해시테이블    
        private Hashtable _ruleTable = new Hashtable();
        //프로바이더 리소스 IMAGES    
        private String[] providerResNames = {   
            "disk_provider.png" , //0
            "ftp_provider.png"  , //1
            "peltevio_provider.png", //2
            "cc_provider.png"   //3
        };

        //PelteVio 기본 룰에 들어있는 리소스 IMAGES    
        private String[] ruleResNames = {   
            "default.gif"       ,    //RuleIcon.Default
            "mycomputer.gif"    ,    //RuleIcon.MyComputer
            "mydocument.gif"    ,    //RuleIcon.MyDocument: my document
            "mypicture.gif"     ,    //RuleIcon.MyPicture: my picture   
            "mydesktop.gif"     ,    //RuleIcon.MyDesktop: my desktop   
            "iexplorer.gif"     ,    //RuleIcon.IExplorer : iexplore.exe    
            "outlook.gif"       ,    //RuleIcon.Outlook : outlook.exe   
            "oloutlook.gif"     ,    //RuleIcon.OLExpress : oloutlook.exe    
            "word.gif"          , //RuleIcon.Word : winword.exe    
            "quicken.gif"       , //RuleIcon.Quicken : qw.exe    
            "mymusic.gif"       , //RuleIcon.MyMusic
            "mymedia.gif"       , //RuleIcon.MyMedia
            "bookmark.gif"      , //RuleIcon.Bookmark : bookmark    
            "myfolder.gif"      , //RuleIcon.MyFolder
            "floppy.gif"        , //RuleIcon.Floppy
            "drive.gif"         , //RuleIcon.Drive
            "file.gif"          , //RuleIcon.File
            "myaudio_doc.gif"   , //RuleIcon.MusicDoc : my document/music    
            "mypictures_doc.gif" , //RuleIcon.PicturesDoc : my document/picture    
            "myvideo_doc.gif"   , //RuleIcon.VideoDoc : my document/video    
            "mypictures_doc.gif", //RuleIcon.MyRecentPictures : my document/picture    
            "excluded.gif"        //RuleIcon.Excluded
        };

        private System.Windows.Forms.ImageList providerImagesList = new ImageList();
        private System.Windows.Forms.ImageList ruleImagesList = new ImageList();

        //아이콘 크기 구분    
        public enum IconSize
        {
            /// <summary>
            /// These values are only compared with Small and never passed to Windows.
            /// </summary>
            Large = 0x00,   //32x32    
            Small = 0x01    //16x16    
        }

        /// <summary>   
        /// 룰에 할당된 이미지 인덱스 ImageIconRule 인덱스    
        /// </summary>   
        public enum RuleIcon
        {
            /// <summary>
            /// Each value is a position in ruleResNames and ruleImagesList. A new member needs a
            /// file name at the same position in ruleResNames.
            /// </summary>
            Default         ,
            MyComputer      ,
            MyDocument      ,
            MyPicture       ,
            MyDesktop       ,
            IExplorer       ,
            Outlook         ,
            OLExpress       ,
            Word            ,
            Quicken         ,
            MyMusic         ,
            MyMedia         ,
            Bookmark        ,
            MyFolder        ,
            Floppy          ,
            Drive           ,
            File            ,
            MusicDoc        ,
            PicturesDoc     ,
            VideoDoc        ,
            MyRecentPictures,
            Excluded
        }   //RuleIcon

        /// <summary>   
        /// 생성자    
        /// </summary>   
        public ImageHelper()
        {
            //명시적으로 룰, 프로바이더 정리    
            setupProviderTable();
            // The tables are filled first, so the empty-table guards in the list setup never add
            // the keys twice. Hashtable.Add throws on a repeated key.
            setupImageProviderList();

            setupRuleTable();
            setupImageRuleList();
        }   //ImageHelper    

        /// <summary>   
        /// 프로바이더의 이미지 인덱스 가림    
        /// </summary>   
        public int GetProviderIndex(string strId)
        {
            // An unknown id falls back to image 0, the disk provider. A null id makes ContainsKey
            // throw ArgumentNullException.
            int index = 0;

            if (_providerTable.ContainsKey(strId))
            {
                index = (int)_providerTable[strId];//구조체로 캐스팅해서 반환    
            }//end if    

            return index;
        }   //end ImageHelper.GetProviderIndex    

        /// <summary>   
        /// 룰의 이미지 인덱스 가림    
        /// </summary>   
        public int GetRuleIndex(string strId)
        {
            // An unknown rule id falls back to RuleIcon.Default.
            int index = 0;

            if (_ruleTable.ContainsKey(strId))
            {
                index = (int)_ruleTable[strId];//구조체로 캐스팅해서 반환    
            }//end if    

            return index;
        }   //end ImageHelper.GetRuleIndex    

        /// <summary>   
        /// 해당 패스에 이미지   
        /// </summary>   
        public static Icon GetFileIcon(string name, IconSize size, bool linkOverlay)
        {
            //구조체 초기화    

            WinApi.SHFILEINFO shfi = new WinApi.SHFILEINFO();

            // SHGFI_USEFILEATTRIBUTES makes Windows pick the icon from the name alone, so the path
            // need not exist.
            uint flags = WinApi.SHGFI_ICON
                         | WinApi.SHGFI_USEFILEATTRIBUTES;
            if (linkOverlay)
            {
                // The flags are distinct bits, so adding each one once gives the same result as
                // OR.
                flags += WinApi.SHGFI_LINKOVERLAY;
            }//end if    

            //사이즈가 작다면    

            if (IconSize.Small == size)
            {
                flags += WinApi.SHGFI_SMALLICON;
            }
            else
            {
                // SHGFI_LARGEICON is zero, so a large icon needs no extra bit.
                flags = flags;//SHGFI_LARGEICON;    
            }//end if    

            //핸들얻기    
            WinApi.SHGetFileInfo(name, WinApi.FILE_ATTRIBUTE_NORMAL,
                                    ref shfi, (uint)Marshal.SizeOf(shfi), flags);

            // Icon.FromHandle does not own the handle. The clone keeps a usable copy after
            // DestroyIcon frees the original.
            Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();

            //리소스 해제    
            WinApi.DestroyIcon(shfi.hIcon);

            return icon;

        }   //end ImageHelper.GetFileIcon

        /// <summary>   
        /// 프로바이더 이미지 인덱스 가림(ImageIconProvider.Images)   
        /// </summary>   
        public ImageList ImageIconProvider()
        {
            return this.providerImagesList;
        }   //end ImageIconProvider    

        /// <summary>   
        /// 룰의 이미지 인덱스 가림 ImageIconRule.Images    
        /// </summary>   
        public ImageList ImageIconRule()
        {
            return this.ruleImagesList;
        }   //end ImageIconRule    


        /// <summary>   
        /// 이미지 프로바이더 리스트 셋업   
        /// </summary>   
        private void setupImageProviderList()
        {
            try
            {
                if (this._providerTable.Count == 0)
                {
                    setupProviderTable();
                }//end if

                //ImageIconProvider.Images 도메인테이블 리스트 연동    
                foreach (String resName in providerResNames)
                {
                    // Resource names are used unchanged. A missing one gives a null stream, and
                    // FromStream throws. The catch below logs it and stops loading, so images
                    // after that name are absent.
                    using (Stream stream = ResourcesAssembly.instance.GetManifestResourceStream(
                                                                    string.Format("{0}", resName)))
                    {
                        Image img = System.Drawing.Image.FromStream(stream);

                        this.providerImagesList.Images.Add(img);
                    }//end using

                }   //end foreach     
            }
            catch (Exception ex)
            {
                Tracer.ERROR(ex.ToString());
            }//end try-catch    
        }   //end setupImageProviderList    

        /// <summary>   
        /// 프로바이더 해시테이블 연동    
        /// </summary>   
        private void setupProviderTable()
        {
            //프로바이더 테이블 분류 프로바이더에 설정한 provider_id와 연동    

            this._providerTable.Add("18829A6A-C86D-4a4f-B911-97FF6B99F899", 0);   //localdisk -> imageprovider.imagelist.images[0]    
            // Each value is a position in providerResNames and providerImagesList.
            this._providerTable.Add("18829A6A-C86D-4a4f-B911-97FF6B99F8FF", 1);   //ftp       -> imageprovider.imagelist.images[1]    
            this._providerTable.Add("18829A6A-C86D-4a4f-B911-918273465444", 2);   //peltevio   -> imageprovider.imagelist.images[2]
            this._providerTable.Add("18829A6A-C86D-4a4f-B911-97FF6B929393", 3);   //cc	      -> imageprovider.imagelist.images[3]
        }   //end setupProviderTable    
	

        /// <summary>   
        /// RuleList 인덱스 동작하기    
        /// </summary>   
        private void setupImageRuleList()
        {
            try
            {
                if (this._ruleTable.Count == 0)
                {
                    setupRuleTable();
                }//end if

                //image룰 리스트 분류 ruleTableProvider에 설정한 ruleType와 연동    
                foreach (String resName in ruleResNames)
                {
                    Image img = System.Drawing.Image.FromStream(ResourcesAssembly.instance.GetManifestResourceStream(
                                                                    string.Format("{0}", resName)));

                    this.ruleImagesList.Images.Add(img);

                }   //end foreach     
            }
            catch (Exception ex)
            {
                Tracer.ERROR(ex.ToString());
            }//end try-catch    
        }   //end setupImageRuleList    

        /// <summary>   
        /// 룰 테이블 프로바이더에서 설정한 provider_id와 연동   
        /// </summary>   
        private void setupRuleTable()
        {
            // Values are RuleIcon positions in ruleImagesList. Several ids may share one image, as
            // the three Outlook entries do.
            this._ruleTable.Add("Peltevio.FileSystemProvider.MyDocuments", (int)RuleIcon.MyDocument);   //my document-> imageprovider.imagelist.images[2]    
            this._ruleTable.Add("Peltevio.FileSystemProvider.MyPictures", (int)RuleIcon.MyPicture);   //my picture  -> imageprovider.imagelist.images[3]
            this._ruleTable.Add("Peltevio.FileSystemProvider.Desktop", (int)RuleIcon.MyDesktop);   //my desktop  -> imageprovider.imagelist.images[4]
            this._ruleTable.Add("Peltevio.FileSystemProvider.InternetExplorer", (int)RuleIcon.IExplorer);   //iexplorer.exe -> imageprovider.imagelist.images[5]    
            this._ruleTable.Add("Peltevio.FileSystemProvider.OutlookExpress", (int)RuleIcon.Outlook);   //outlook.exe -> imageprovider.imagelist.images[6]    
            this._ruleTable.Add("Peltevio.FileSystemProvider.OutlookLight", (int)RuleIcon.Outlook);   //outlook.exe   -> imageprovider.imagelist.images[6]
            this._ruleTable.Add("Peltevio.FileSystemProvider.OutlookHeavy", (int)RuleIcon.Outlook);   //outlook.exe   -> imageprovider.imagelist.images[6]
            this._ruleTable.Add("Peltevio.FileSystemProvider.OLExpress", (int)RuleIcon.OLExpress); //oloutlook.exe -> imageprovider.imagelist.images[7]    
            this._ruleTable.Add("Peltevio.FileSystemProvider.Word", (int)RuleIcon.Word); //winword.exe   -> imageprovider.imagelist.images[8]
            this._ruleTable.Add("Peltevio.FileSystemProvider.Quicken", (int)RuleIcon.Quicken); //qw.exe   -> imageprovider.imagelist.images[9]
            this._ruleTable.Add("Peltevio.FileSystemProvider.MyDocuments.Pictures", (int)RuleIcon.PicturesDoc);   //my document/pictures  -> imageprovider.imagelist.images[18]    
            this._ruleTable.Add("Peltevio.FileSystemProvider.MyDocuments.Music", (int)RuleIcon.MusicDoc);   //my document/audio     -> imageprovider.imagelist.images[17]    
            this._ruleTable.Add("Peltevio.FileSystemProvider.MyDocuments.Video", (int)RuleIcon.VideoDoc);   //my document/video     -> imageprovider.imagelist.images[19]   
            this._ruleTable.Add("Peltevio.FileSystemProvider.InternetExplorer.Bookmarks", (int)RuleIcon.Bookmark);   //bookmark      -> imageprovider.imagelist.images[12]   
            this._ruleTable.Add("Peltevio.FileSystemProvider.InternetExplorer.Userdata", (int)RuleIcon.IExplorer);   //iexplorer.exe      -> imageprovider.imagelist.images[5]  
            this._ruleTable.Add("Peltevio.FileSystemProvider.MyDocuments.RecentPictures", (int)RuleIcon.MyRecentPictures);    //my document/picture -> imageprovider.imagelist.images[20] 
            this._ruleTable.Add("Peltevio.FileSystemProvider.Floppy", (int)RuleIcon.Floppy);    //floppy -> imageprovider.imagelist.images[14] 
            this._ruleTable.Add("Peltevio.FileSystemProvider.Folder", (int)RuleIcon.MyFolder);    //folder -> imageprovider.imagelist.images[13]
            this._ruleTable.Add("Peltevio.FileSystemProvider.File", (int)RuleIcon.File);    //file -> imageprovider.imagelist.images[16]    
            this._ruleTable.Add("Peltevio.FileSystemProvider.Drive", (int)RuleIcon.Drive);    //drive -> imageprovider.imagelist.images[15]   
        }   //end setupRuleTable    

        /// <summary>   
        /// 로컬드라이브의 여부 체크   
        /// </summary>   
        public bool IsLocalDrive(string path)
        {
            // Exact, case-sensitive match against roots such as "C:\". So "C:" or "c:\" returns
            // false. Mapped network drives also count.
            bool bExists = false;

            string[] strDrives = System.IO.Directory.GetLogicalDrives();

            foreach (string drive in strDrives)
            {
                if (string.Compare(path, drive) == 0)
                {
                    bExists = true;
                    break;
                }//end if    
            }//next    

            return bExists;
        }   //end IsLocalDrive    
    }//end class    
}
