#pragma warning disable 1591

namespace English_Course {
    
    
    /// <summary>
    ///  Aquí se definen todos los recursos de la aplicación.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public class Resource {
        
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public static void UpdateIdValues() {
            global::Xamarin.InAppBilling.Resource.String.library_name = global::English_Course.Resource.String.library_name;
        }
        
        public class Animation {
            
            // aapt resource value: 0x7f040000
            public const int layout_bottom_to_top_slide = 2130968576;
            
            // aapt resource value: 0x7f040001
            public const int slide_right = 2130968577;
            
            static Animation() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Animation() {
            }
        }

        public class Attribute {
            
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }

        public class Color {
            
            // aapt resource value: 0x7f070002
            public const int accent = 2131165186;
            
            // aapt resource value: 0x7f070000
            public const int primary = 2131165184;
            
            // aapt resource value: 0x7f070001
            public const int primaryDark = 2131165185;
            
            // aapt resource value: 0x7f070004
            public const int splash_background = 2131165188;
            
            // aapt resource value: 0x7f070003
            public const int window_background = 2131165187;
            
            static Color() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color() {
            }
        }

        public class Drawable {
            
            // aapt resource value: 0x7f020000
            public const int add2 = 2130837504;
            
            // aapt resource value: 0x7f020001
            public const int anim1 = 2130837505;
            
            // aapt resource value: 0x7f020002
            public const int anim2 = 2130837506;
            
            // aapt resource value: 0x7f020003
            public const int anim3 = 2130837507;
            
            // aapt resource value: 0x7f020004
            public const int anim4 = 2130837508;
            
            // aapt resource value: 0x7f020005
            public const int animFadeOut = 2130837509;
            
            // aapt resource value: 0x7f020006
            public const int Back1 = 2130837510;
            
            // aapt resource value: 0x7f020007
            public const int Back2 = 2130837511;
            
            // aapt resource value: 0x7f020008
            public const int background = 2130837512;
            
            // aapt resource value: 0x7f020009
            public const int background2 = 2130837513;
            
            // aapt resource value: 0x7f02000a
            public const int backgroundhelp = 2130837514;
            
            // aapt resource value: 0x7f02000b
            public const int BackLesson1 = 2130837515;
            
            // aapt resource value: 0x7f02000c
            public const int BackLesson2 = 2130837516;
            
            // aapt resource value: 0x7f02000d
            public const int bg1 = 2130837517;
            
            // aapt resource value: 0x7f02000e
            public const int bg4 = 2130837518;
            
            // aapt resource value: 0x7f02000f
            public const int bg5 = 2130837519;
            
            // aapt resource value: 0x7f020010
            public const int bg6 = 2130837520;
            
            // aapt resource value: 0x7f020011
            public const int BlueBack = 2130837521;
            
            // aapt resource value: 0x7f020012
            public const int BlueBackRad = 2130837522;
            
            // aapt resource value: 0x7f020013
            public const int BlueButton = 2130837523;
            
            // aapt resource value: 0x7f020014
            public const int border = 2130837524;
            
            // aapt resource value: 0x7f020015
            public const int borderChat = 2130837525;
            
            // aapt resource value: 0x7f020016
            public const int btnB = 2130837526;
            
            // aapt resource value: 0x7f020017
            public const int btnBack1 = 2130837527;
            
            // aapt resource value: 0x7f020018
            public const int btnBack1Blue = 2130837528;
            
            // aapt resource value: 0x7f020019
            public const int btnBack1Green = 2130837529;
            
            // aapt resource value: 0x7f02001a
            public const int btnBack1Red = 2130837530;
            
            // aapt resource value: 0x7f02001b
            public const int btnF = 2130837531;
            
            // aapt resource value: 0x7f02001c
            public const int camera_crop_height = 2130837532;
            
            // aapt resource value: 0x7f02001d
            public const int camera_crop_width = 2130837533;
            
            // aapt resource value: 0x7f02001e
            public const int conv = 2130837534;
            
            // aapt resource value: 0x7f02001f
            public const int correct = 2130837535;
            
            // aapt resource value: 0x7f020020
            public const int dicBack = 2130837536;
            
            // aapt resource value: 0x7f020021
            public const int dots = 2130837537;
            
            // aapt resource value: 0x7f020022
            public const int eng = 2130837538;
            
            // aapt resource value: 0x7f020023
            public const int G4Button = 2130837539;
            
            // aapt resource value: 0x7f020024
            public const int game = 2130837540;
            
            // aapt resource value: 0x7f020025
            public const int GameBorder = 2130837541;
            
            // aapt resource value: 0x7f020026
            public const int GameIcon = 2130837542;
            
            // aapt resource value: 0x7f020027
            public const int GameListBack = 2130837543;
            
            // aapt resource value: 0x7f020028
            public const int GameListBack2 = 2130837544;
            
            // aapt resource value: 0x7f020029
            public const int GameProfile = 2130837545;
            
            // aapt resource value: 0x7f02002a
            public const int games = 2130837546;
            
            // aapt resource value: 0x7f02002b
            public const int GGButton = 2130837547;
            
            // aapt resource value: 0x7f02002c
            public const int GI1 = 2130837548;
            
            // aapt resource value: 0x7f02002d
            public const int GI2 = 2130837549;
            
            // aapt resource value: 0x7f02002e
            public const int GI3 = 2130837550;
            
            // aapt resource value: 0x7f02002f
            public const int GI4 = 2130837551;
            
            // aapt resource value: 0x7f020030
            public const int GI5 = 2130837552;
            
            // aapt resource value: 0x7f020031
            public const int GI6 = 2130837553;
            
            // aapt resource value: 0x7f020032
            public const int GreenButton = 2130837554;
            
            // aapt resource value: 0x7f020033
            public const int helpBack = 2130837555;
            
            // aapt resource value: 0x7f020034
            public const int helpBack2 = 2130837556;
            
            // aapt resource value: 0x7f020035
            public const int hlp = 2130837557;
            
            // aapt resource value: 0x7f020036
            public const int icon2 = 2130837558;
            
            // aapt resource value: 0x7f020037
            public const int ImageBack1 = 2130837559;
            
            // aapt resource value: 0x7f020038
            public const int ImageBack1Blue = 2130837560;
            
            // aapt resource value: 0x7f020039
            public const int ImageBack1Green = 2130837561;
            
            // aapt resource value: 0x7f02003a
            public const int ImageBack1Red = 2130837562;
            
            // aapt resource value: 0x7f02003b
            public const int indicator_autocrop = 2130837563;
            
            // aapt resource value: 0x7f02003c
            public const int ira = 2130837564;
            
            // aapt resource value: 0x7f02003d
            public const int Lock1 = 2130837565;
            
            // aapt resource value: 0x7f02003e
            public const int Lock2 = 2130837566;
            
            // aapt resource value: 0x7f02003f
            public const int message = 2130837567;
            
            // aapt resource value: 0x7f020040
            public const int messageBack = 2130837568;
            
            // aapt resource value: 0x7f020041
            public const int mic = 2130837569;
            
            // aapt resource value: 0x7f020042
            public const int MusicBack = 2130837570;
            
            // aapt resource value: 0x7f020043
            public const int MusicBack2 = 2130837571;
            
            // aapt resource value: 0x7f020044
            public const int mylogo = 2130837572;
            
            // aapt resource value: 0x7f020045
            public const int newitem = 2130837573;
            
            // aapt resource value: 0x7f020046
            public const int news = 2130837574;
            
            // aapt resource value: 0x7f020047
            public const int noanswer = 2130837575;
            
            // aapt resource value: 0x7f020048
            public const int num1 = 2130837576;
            
            // aapt resource value: 0x7f020049
            public const int num2 = 2130837577;
            
            // aapt resource value: 0x7f02004a
            public const int num3 = 2130837578;
            
            // aapt resource value: 0x7f02004b
            public const int pause = 2130837579;
            
            // aapt resource value: 0x7f02004c
            public const int play = 2130837580;
            
            // aapt resource value: 0x7f02004d
            public const int progressbar = 2130837581;
            
            // aapt resource value: 0x7f02004e
            public const int progressbar2 = 2130837582;
            
            // aapt resource value: 0x7f02004f
            public const int progressbar3 = 2130837583;
            
            // aapt resource value: 0x7f020050
            public const int progressbar4 = 2130837584;
            
            // aapt resource value: 0x7f020051
            public const int RedButton = 2130837585;
            
            // aapt resource value: 0x7f020052
            public const int refresh = 2130837586;
            
            // aapt resource value: 0x7f020053
            public const int ret = 2130837587;
            
            // aapt resource value: 0x7f020054
            public const int speak = 2130837588;
            
            // aapt resource value: 0x7f020055
            public const int speak2 = 2130837589;
            
            // aapt resource value: 0x7f020056
            public const int speaker = 2130837590;
            
            // aapt resource value: 0x7f020057
            public const int spk = 2130837591;
            
            // aapt resource value: 0x7f020058
            public const int splash_screen = 2130837592;
            
            // aapt resource value: 0x7f020059
            public const int star1 = 2130837593;
            
            // aapt resource value: 0x7f02005a
            public const int star2 = 2130837594;
            
            // aapt resource value: 0x7f02005b
            public const int stop = 2130837595;
            
            // aapt resource value: 0x7f02005c
            public const int SubDiff1 = 2130837596;
            
            // aapt resource value: 0x7f02005d
            public const int SubDiff2 = 2130837597;
            
            // aapt resource value: 0x7f02005e
            public const int SubDiff3 = 2130837598;
            
            // aapt resource value: 0x7f02005f
            public const int SubDiff4 = 2130837599;
            
            // aapt resource value: 0x7f020060
            public const int SubDiff5 = 2130837600;
            
            // aapt resource value: 0x7f020061
            public const int SubDownload1 = 2130837601;
            
            // aapt resource value: 0x7f020062
            public const int SubDownload2 = 2130837602;
            
            // aapt resource value: 0x7f020063
            public const int sublock1 = 2130837603;
            
            // aapt resource value: 0x7f020064
            public const int sublock2 = 2130837604;
            
            // aapt resource value: 0x7f020065
            public const int SubSpeed1 = 2130837605;
            
            // aapt resource value: 0x7f020066
            public const int SubSpeed2 = 2130837606;
            
            // aapt resource value: 0x7f020067
            public const int SubSpeed3 = 2130837607;
            
            // aapt resource value: 0x7f020068
            public const int SubSpeed4 = 2130837608;
            
            // aapt resource value: 0x7f020069
            public const int SubSpeed5 = 2130837609;
            
            // aapt resource value: 0x7f02006a
            public const int SubSuccess1 = 2130837610;
            
            // aapt resource value: 0x7f02006b
            public const int TextBack1 = 2130837611;
            
            // aapt resource value: 0x7f02006c
            public const int TextBack2 = 2130837612;
            
            // aapt resource value: 0x7f02006d
            public const int TextBack2Blue = 2130837613;
            
            // aapt resource value: 0x7f02006e
            public const int TextBack2Green = 2130837614;
            
            // aapt resource value: 0x7f02006f
            public const int TextBack2Green2 = 2130837615;
            
            // aapt resource value: 0x7f020070
            public const int TextBack2Orange = 2130837616;
            
            // aapt resource value: 0x7f020071
            public const int TextBack2Red = 2130837617;
            
            // aapt resource value: 0x7f020072
            public const int TextBack2Red2 = 2130837618;
            
            // aapt resource value: 0x7f020073
            public const int user1 = 2130837619;
            
            // aapt resource value: 0x7f020074
            public const int user2 = 2130837620;
            
            // aapt resource value: 0x7f020075
            public const int user3 = 2130837621;
            
            // aapt resource value: 0x7f020076
            public const int user4 = 2130837622;
            
            // aapt resource value: 0x7f020077
            public const int v03 = 2130837623;
            
            // aapt resource value: 0x7f020078
            public const int v04 = 2130837624;
            
            // aapt resource value: 0x7f020079
            public const int WhiteBack = 2130837625;
            
            // aapt resource value: 0x7f02007a
            public const int WhiteButton = 2130837626;
            
            // aapt resource value: 0x7f02007b
            public const int WhiteButtonHlp = 2130837627;
            
            // aapt resource value: 0x7f02007c
            public const int wrong = 2130837628;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public class Id {
            
            // aapt resource value: 0x7f09002b
            public const int Check1 = 2131296299;
            
            // aapt resource value: 0x7f090030
            public const int Check11 = 2131296304;
            
            // aapt resource value: 0x7f090036
            public const int Check111 = 2131296310;
            
            // aapt resource value: 0x7f090040
            public const int Check1111 = 2131296320;
            
            // aapt resource value: 0x7f090031
            public const int Check22 = 2131296305;
            
            // aapt resource value: 0x7f090037
            public const int Check222 = 2131296311;
            
            // aapt resource value: 0x7f090032
            public const int Check33 = 2131296306;
            
            // aapt resource value: 0x7f090038
            public const int Check333 = 2131296312;
            
            // aapt resource value: 0x7f090039
            public const int Check444 = 2131296313;
            
            // aapt resource value: 0x7f09003a
            public const int Check555 = 2131296314;
            
            // aapt resource value: 0x7f09003b
            public const int Check666 = 2131296315;
            
            // aapt resource value: 0x7f090053
            public const int CheckB1 = 2131296339;
            
            // aapt resource value: 0x7f090088
            public const int CheckB10 = 2131296392;
            
            // aapt resource value: 0x7f090058
            public const int CheckB2 = 2131296344;
            
            // aapt resource value: 0x7f09005e
            public const int CheckB3 = 2131296350;
            
            // aapt resource value: 0x7f090064
            public const int CheckB4 = 2131296356;
            
            // aapt resource value: 0x7f09006a
            public const int CheckB5 = 2131296362;
            
            // aapt resource value: 0x7f090070
            public const int CheckB6 = 2131296368;
            
            // aapt resource value: 0x7f090076
            public const int CheckB7 = 2131296374;
            
            // aapt resource value: 0x7f09007c
            public const int CheckB8 = 2131296380;
            
            // aapt resource value: 0x7f090082
            public const int CheckB9 = 2131296386;
            
            // aapt resource value: 0x7f09004d
            public const int CheckBGold = 2131296333;
            
            // aapt resource value: 0x7f090199
            public const int DifficultyImage = 2131296665;
            
            // aapt resource value: 0x7f09019b
            public const int DownImage = 2131296667;
            
            // aapt resource value: 0x7f0900c5
            public const int Eng = 2131296453;
            
            // aapt resource value: 0x7f09000b
            public const int L1 = 2131296267;
            
            // aapt resource value: 0x7f0900eb
            public const int L2 = 2131296491;
            
            // aapt resource value: 0x7f0901ad
            public const int L258 = 2131296685;
            
            // aapt resource value: 0x7f09000f
            public const int L3 = 2131296271;
            
            // aapt resource value: 0x7f090011
            public const int L4 = 2131296273;
            
            // aapt resource value: 0x7f090018
            public const int L44 = 2131296280;
            
            // aapt resource value: 0x7f09000d
            public const int L9 = 2131296269;
            
            // aapt resource value: 0x7f090016
            public const int LAc = 2131296278;
            
            // aapt resource value: 0x7f09000c
            public const int LActivate = 2131296268;
            
            // aapt resource value: 0x7f090014
            public const int LActivateOK = 2131296276;
            
            // aapt resource value: 0x7f09004f
            public const int LB1 = 2131296335;
            
            // aapt resource value: 0x7f090084
            public const int LB10 = 2131296388;
            
            // aapt resource value: 0x7f090055
            public const int LB2 = 2131296341;
            
            // aapt resource value: 0x7f09005a
            public const int LB3 = 2131296346;
            
            // aapt resource value: 0x7f090060
            public const int LB4 = 2131296352;
            
            // aapt resource value: 0x7f090066
            public const int LB5 = 2131296358;
            
            // aapt resource value: 0x7f09006c
            public const int LB6 = 2131296364;
            
            // aapt resource value: 0x7f090072
            public const int LB7 = 2131296370;
            
            // aapt resource value: 0x7f090078
            public const int LB8 = 2131296376;
            
            // aapt resource value: 0x7f09007e
            public const int LB9 = 2131296382;
            
            // aapt resource value: 0x7f090049
            public const int LBGold = 2131296329;
            
            // aapt resource value: 0x7f09003c
            public const int LInt1 = 2131296316;
            
            // aapt resource value: 0x7f09003d
            public const int LInt11 = 2131296317;
            
            // aapt resource value: 0x7f090033
            public const int LInt2 = 2131296307;
            
            // aapt resource value: 0x7f090034
            public const int LInt21 = 2131296308;
            
            // aapt resource value: 0x7f09002c
            public const int LInt3 = 2131296300;
            
            // aapt resource value: 0x7f09002d
            public const int LInt31 = 2131296301;
            
            // aapt resource value: 0x7f090085
            public const int LInt3110 = 2131296389;
            
            // aapt resource value: 0x7f090050
            public const int LInt312 = 2131296336;
            
            // aapt resource value: 0x7f09005b
            public const int LInt313 = 2131296347;
            
            // aapt resource value: 0x7f090061
            public const int LInt314 = 2131296353;
            
            // aapt resource value: 0x7f090067
            public const int LInt315 = 2131296359;
            
            // aapt resource value: 0x7f09006d
            public const int LInt316 = 2131296365;
            
            // aapt resource value: 0x7f090073
            public const int LInt317 = 2131296371;
            
            // aapt resource value: 0x7f090079
            public const int LInt318 = 2131296377;
            
            // aapt resource value: 0x7f09007f
            public const int LInt319 = 2131296383;
            
            // aapt resource value: 0x7f090027
            public const int LInt4 = 2131296295;
            
            // aapt resource value: 0x7f090028
            public const int LInt41 = 2131296296;
            
            // aapt resource value: 0x7f09004a
            public const int LInt410 = 2131296330;
            
            // aapt resource value: 0x7f090110
            public const int LList = 2131296528;
            
            // aapt resource value: 0x7f090114
            public const int LList2 = 2131296532;
            
            // aapt resource value: 0x7f090131
            public const int LList3 = 2131296561;
            
            // aapt resource value: 0x7f090046
            public const int LNote = 2131296326;
            
            // aapt resource value: 0x7f090136
            public const int LinContent = 2131296566;
            
            // aapt resource value: 0x7f090026
            public const int LinLayoutValvalia = 2131296294;
            
            // aapt resource value: 0x7f090025
            public const int LinLayoutAll = 2131296293;
            
            // aapt resource value: 0x7f090045
            public const int LinLayoutBazaar = 2131296325;
            
            // aapt resource value: 0x7f0901b4
            public const int LinScore = 2131296692;
            
            // aapt resource value: 0x7f09018f
            public const int LinearLayout1 = 2131296655;
            
            // aapt resource value: 0x7f0901a0
            public const int LinearLayoutT = 2131296672;
            
            // aapt resource value: 0x7f0901ab
            public const int MyButton = 2131296683;
            
            // aapt resource value: 0x7f090192
            public const int NewLayout = 2131296658;
            
            // aapt resource value: 0x7f090007
            public const int NoteLayout = 2131296263;
            
            // aapt resource value: 0x7f090195
            public const int NumImage = 2131296661;
            
            // aapt resource value: 0x7f09018c
            public const int ResultText = 2131296652;
            
            // aapt resource value: 0x7f09019a
            public const int SpeedImage = 2131296666;
            
            // aapt resource value: 0x7f0901a2
            public const int SucImage = 2131296674;
            
            // aapt resource value: 0x7f090197
            public const int SuccessImage = 2131296663;
            
            // aapt resource value: 0x7f090002
            public const int actionButon = 2131296258;
            
            // aapt resource value: 0x7f09000e
            public const int actionButon7 = 2131296270;
            
            // aapt resource value: 0x7f090015
            public const int actionButon8 = 2131296277;
            
            // aapt resource value: 0x7f090000
            public const int actionButoon = 2131296256;
            
            // aapt resource value: 0x7f0901b9
            public const int autoCheck = 2131296697;
            
            // aapt resource value: 0x7f09008d
            public const int btn1 = 2131296397;
            
            // aapt resource value: 0x7f0900fe
            public const int btn2 = 2131296510;
            
            // aapt resource value: 0x7f090100
            public const int btn3 = 2131296512;
            
            // aapt resource value: 0x7f09012a
            public const int btn4 = 2131296554;
            
            // aapt resource value: 0x7f090013
            public const int btnActivate = 2131296275;
            
            // aapt resource value: 0x7f090004
            public const int btnAdd = 2131296260;
            
            // aapt resource value: 0x7f090022
            public const int btnAddStory = 2131296290;
            
            // aapt resource value: 0x7f090145
            public const int btnApply = 2131296581;
            
            // aapt resource value: 0x7f0900d4
            public const int btnB = 2131296468;
            
            // aapt resource value: 0x7f090134
            public const int btnBack = 2131296564;
            
            // aapt resource value: 0x7f0901c2
            public const int btnBack2 = 2131296706;
            
            // aapt resource value: 0x7f090054
            public const int btnBuy1 = 2131296340;
            
            // aapt resource value: 0x7f090089
            public const int btnBuy10 = 2131296393;
            
            // aapt resource value: 0x7f090059
            public const int btnBuy2 = 2131296345;
            
            // aapt resource value: 0x7f09005f
            public const int btnBuy3 = 2131296351;
            
            // aapt resource value: 0x7f090065
            public const int btnBuy4 = 2131296357;
            
            // aapt resource value: 0x7f09006b
            public const int btnBuy5 = 2131296363;
            
            // aapt resource value: 0x7f090071
            public const int btnBuy6 = 2131296369;
            
            // aapt resource value: 0x7f090077
            public const int btnBuy7 = 2131296375;
            
            // aapt resource value: 0x7f09007d
            public const int btnBuy8 = 2131296381;
            
            // aapt resource value: 0x7f090083
            public const int btnBuy9 = 2131296387;
            
            // aapt resource value: 0x7f090042
            public const int btnBuyValvalia = 2131296322;
            
            // aapt resource value: 0x7f09004e
            public const int btnBuyGold = 2131296334;
            
            // aapt resource value: 0x7f0901a9
            public const int btnCam = 2131296681;
            
            // aapt resource value: 0x7f090128
            public const int btnCheck = 2131296552;
            
            // aapt resource value: 0x7f090020
            public const int btnChoose = 2131296288;
            
            // aapt resource value: 0x7f0900af
            public const int btnDEnEn = 2131296431;
            
            // aapt resource value: 0x7f0900b0
            public const int btnDEnFa = 2131296432;
            
            // aapt resource value: 0x7f0900b1
            public const int btnDImage = 2131296433;
            
            // aapt resource value: 0x7f090144
            public const int btnDismiss = 2131296580;
            
            // aapt resource value: 0x7f0901b2
            public const int btnDontKnow = 2131296690;
            
            // aapt resource value: 0x7f0900c4
            public const int btnEnglish = 2131296452;
            
            // aapt resource value: 0x7f090021
            public const int btnEnterText = 2131296289;
            
            // aapt resource value: 0x7f0900d5
            public const int btnF = 2131296469;
            
            // aapt resource value: 0x7f0900c8
            public const int btnFarsi = 2131296456;
            
            // aapt resource value: 0x7f0900ec
            public const int btnFlash1 = 2131296492;
            
            // aapt resource value: 0x7f0900ed
            public const int btnFlash2 = 2131296493;
            
            // aapt resource value: 0x7f090143
            public const int btnFriends = 2131296579;
            
            // aapt resource value: 0x7f09000a
            public const int btnHelp = 2131296266;
            
            // aapt resource value: 0x7f090108
            public const int btnIcon = 2131296520;
            
            // aapt resource value: 0x7f090152
            public const int btnIconOpp = 2131296594;
            
            // aapt resource value: 0x7f09014d
            public const int btnIconYou = 2131296589;
            
            // aapt resource value: 0x7f0901b3
            public const int btnKnow = 2131296691;
            
            // aapt resource value: 0x7f0901b1
            public const int btnKnowBlue = 2131296689;
            
            // aapt resource value: 0x7f090012
            public const int btnLater = 2131296274;
            
            // aapt resource value: 0x7f090181
            public const int btnLose = 2131296641;
            
            // aapt resource value: 0x7f09009a
            public const int btnMIC = 2131296410;
            
            // aapt resource value: 0x7f090098
            public const int btnMIC0 = 2131296408;
            
            // aapt resource value: 0x7f09009d
            public const int btnMIC2 = 2131296413;
            
            // aapt resource value: 0x7f0900a1
            public const int btnMIC3 = 2131296417;
            
            // aapt resource value: 0x7f090008
            public const int btnMessage = 2131296264;
            
            // aapt resource value: 0x7f090133
            public const int btnMore = 2131296563;
            
            // aapt resource value: 0x7f09010c
            public const int btnNewGame = 2131296524;
            
            // aapt resource value: 0x7f090019
            public const int btnOK = 2131296281;
            
            // aapt resource value: 0x7f0901aa
            public const int btnOpen = 2131296682;
            
            // aapt resource value: 0x7f0901b0
            public const int btnPopSpeak = 2131296688;
            
            // aapt resource value: 0x7f09013a
            public const int btnRanking = 2131296570;
            
            // aapt resource value: 0x7f09010b
            public const int btnRefresh = 2131296523;
            
            // aapt resource value: 0x7f090043
            public const int btnSpeak = 2131296323;
            
            // aapt resource value: 0x7f0900c6
            public const int btnSpeaker = 2131296454;
            
            // aapt resource value: 0x7f090118
            public const int btnStart = 2131296536;
            
            // aapt resource value: 0x7f090183
            public const int btnTTS = 2131296643;
            
            // aapt resource value: 0x7f090185
            public const int btnTTS2 = 2131296645;
            
            // aapt resource value: 0x7f0901ba
            public const int btnUpdate = 2131296698;
            
            // aapt resource value: 0x7f090003
            public const int btnVoice = 2131296259;
            
            // aapt resource value: 0x7f09008a
            public const int button1 = 2131296394;
            
            // aapt resource value: 0x7f090121
            public const int button10 = 2131296545;
            
            // aapt resource value: 0x7f090122
            public const int button11 = 2131296546;
            
            // aapt resource value: 0x7f090123
            public const int button12 = 2131296547;
            
            // aapt resource value: 0x7f090124
            public const int button13 = 2131296548;
            
            // aapt resource value: 0x7f090125
            public const int button14 = 2131296549;
            
            // aapt resource value: 0x7f090126
            public const int button15 = 2131296550;
            
            // aapt resource value: 0x7f090127
            public const int button16 = 2131296551;
            
            // aapt resource value: 0x7f090148
            public const int button17 = 2131296584;
            
            // aapt resource value: 0x7f090149
            public const int button18 = 2131296585;
            
            // aapt resource value: 0x7f09014a
            public const int button19 = 2131296586;
            
            // aapt resource value: 0x7f09008b
            public const int button2 = 2131296395;
            
            // aapt resource value: 0x7f09014b
            public const int button20 = 2131296587;
            
            // aapt resource value: 0x7f09008c
            public const int button3 = 2131296396;
            
            // aapt resource value: 0x7f09008e
            public const int button4 = 2131296398;
            
            // aapt resource value: 0x7f09011b
            public const int button5 = 2131296539;
            
            // aapt resource value: 0x7f09011c
            public const int button6 = 2131296540;
            
            // aapt resource value: 0x7f09011d
            public const int button7 = 2131296541;
            
            // aapt resource value: 0x7f09011e
            public const int button8 = 2131296542;
            
            // aapt resource value: 0x7f090120
            public const int button9 = 2131296544;
            
            // aapt resource value: 0x7f090006
            public const int checkBox1 = 2131296262;
            
            // aapt resource value: 0x7f0900da
            public const int container = 2131296474;
            
            // aapt resource value: 0x7f090091
            public const int discard = 2131296401;
            
            // aapt resource value: 0x7f0900b7
            public const int downloadButton = 2131296439;
            
            // aapt resource value: 0x7f090097
            public const int editText0 = 2131296407;
            
            // aapt resource value: 0x7f090010
            public const int editText1 = 2131296272;
            
            // aapt resource value: 0x7f09001e
            public const int editText2 = 2131296286;
            
            // aapt resource value: 0x7f0900a0
            public const int editText3 = 2131296416;
            
            // aapt resource value: 0x7f0900d1
            public const int footer = 2131296465;
            
            // aapt resource value: 0x7f0900ee
            public const int footer1 = 2131296494;
            
            // aapt resource value: 0x7f0900d3
            public const int footer2 = 2131296467;
            
            // aapt resource value: 0x7f0900f3
            public const int footer3 = 2131296499;
            
            // aapt resource value: 0x7f0900f4
            public const int footer4 = 2131296500;
            
            // aapt resource value: 0x7f0900ef
            public const int footer5 = 2131296495;
            
            // aapt resource value: 0x7f09008f
            public const int image = 2131296399;
            
            // aapt resource value: 0x7f090052
            public const int image1 = 2131296338;
            
            // aapt resource value: 0x7f090087
            public const int image10 = 2131296391;
            
            // aapt resource value: 0x7f090057
            public const int image2 = 2131296343;
            
            // aapt resource value: 0x7f09005d
            public const int image3 = 2131296349;
            
            // aapt resource value: 0x7f090063
            public const int image4 = 2131296355;
            
            // aapt resource value: 0x7f090069
            public const int image5 = 2131296361;
            
            // aapt resource value: 0x7f09006f
            public const int image6 = 2131296367;
            
            // aapt resource value: 0x7f090075
            public const int image7 = 2131296373;
            
            // aapt resource value: 0x7f09007b
            public const int image8 = 2131296379;
            
            // aapt resource value: 0x7f090081
            public const int image9 = 2131296385;
            
            // aapt resource value: 0x7f09004c
            public const int imageBG = 2131296332;
            
            // aapt resource value: 0x7f09013b
            public const int imageButton1 = 2131296571;
            
            // aapt resource value: 0x7f09013c
            public const int imageButton2 = 2131296572;
            
            // aapt resource value: 0x7f09013d
            public const int imageButton3 = 2131296573;
            
            // aapt resource value: 0x7f09013e
            public const int imageButton4 = 2131296574;
            
            // aapt resource value: 0x7f09013f
            public const int imageButton5 = 2131296575;
            
            // aapt resource value: 0x7f090141
            public const int imageButton6 = 2131296577;
            
            // aapt resource value: 0x7f09003f
            public const int imageView1 = 2131296319;
            
            // aapt resource value: 0x7f09002f
            public const int imageView2 = 2131296303;
            
            // aapt resource value: 0x7f09002a
            public const int imageView4 = 2131296298;
            
            // aapt resource value: 0x7f0900f6
            public const int img1 = 2131296502;
            
            // aapt resource value: 0x7f0900f8
            public const int img2 = 2131296504;
            
            // aapt resource value: 0x7f0900fa
            public const int img3 = 2131296506;
            
            // aapt resource value: 0x7f09016c
            public const int imgG2OppA1 = 2131296620;
            
            // aapt resource value: 0x7f09016b
            public const int imgG2OppA2 = 2131296619;
            
            // aapt resource value: 0x7f09016a
            public const int imgG2OppA3 = 2131296618;
            
            // aapt resource value: 0x7f090165
            public const int imgG2YouA1 = 2131296613;
            
            // aapt resource value: 0x7f090166
            public const int imgG2YouA2 = 2131296614;
            
            // aapt resource value: 0x7f090167
            public const int imgG2YouA3 = 2131296615;
            
            // aapt resource value: 0x7f090178
            public const int imgG4OppA1 = 2131296632;
            
            // aapt resource value: 0x7f090179
            public const int imgG4OppA2 = 2131296633;
            
            // aapt resource value: 0x7f09017a
            public const int imgG4OppA3 = 2131296634;
            
            // aapt resource value: 0x7f090174
            public const int imgG4YouA1 = 2131296628;
            
            // aapt resource value: 0x7f090175
            public const int imgG4YouA2 = 2131296629;
            
            // aapt resource value: 0x7f090176
            public const int imgG4YouA3 = 2131296630;
            
            // aapt resource value: 0x7f0900ad
            public const int imgLayout = 2131296429;
            
            // aapt resource value: 0x7f0901ae
            public const int imgResult = 2131296686;
            
            // aapt resource value: 0x7f0900ae
            public const int imgWord = 2131296430;
            
            // aapt resource value: 0x7f0900c2
            public const int lin1 = 2131296450;
            
            // aapt resource value: 0x7f0900c7
            public const int lin2 = 2131296455;
            
            // aapt resource value: 0x7f09011f
            public const int lin3 = 2131296543;
            
            // aapt resource value: 0x7f0900d9
            public const int lin4 = 2131296473;
            
            // aapt resource value: 0x7f090147
            public const int lin5 = 2131296583;
            
            // aapt resource value: 0x7f09011a
            public const int lin777 = 2131296538;
            
            // aapt resource value: 0x7f0900c0
            public const int linAll = 2131296448;
            
            // aapt resource value: 0x7f0900c9
            public const int linAll2 = 2131296457;
            
            // aapt resource value: 0x7f0900ca
            public const int linAll3 = 2131296458;
            
            // aapt resource value: 0x7f09001a
            public const int linBack = 2131296282;
            
            // aapt resource value: 0x7f0900c1
            public const int linButtons = 2131296449;
            
            // aapt resource value: 0x7f09012d
            public const int linComm = 2131296557;
            
            // aapt resource value: 0x7f0900be
            public const int linDownList = 2131296446;
            
            // aapt resource value: 0x7f09018b
            public const int linEasy = 2131296651;
            
            // aapt resource value: 0x7f09018d
            public const int linFa = 2131296653;
            
            // aapt resource value: 0x7f090184
            public const int linGrammer = 2131296644;
            
            // aapt resource value: 0x7f0900b3
            public const int linLayout1 = 2131296435;
            
            // aapt resource value: 0x7f0900b6
            public const int linLayout2 = 2131296438;
            
            // aapt resource value: 0x7f0900b8
            public const int linLayout3 = 2131296440;
            
            // aapt resource value: 0x7f0900ba
            public const int linLayout4 = 2131296442;
            
            // aapt resource value: 0x7f090186
            public const int linMedium = 2131296646;
            
            // aapt resource value: 0x7f090151
            public const int linOpp = 2131296593;
            
            // aapt resource value: 0x7f090106
            public const int linProfile = 2131296518;
            
            // aapt resource value: 0x7f090161
            public const int linResultOppG1 = 2131296609;
            
            // aapt resource value: 0x7f090169
            public const int linResultOppG2 = 2131296617;
            
            // aapt resource value: 0x7f090171
            public const int linResultOppG3 = 2131296625;
            
            // aapt resource value: 0x7f09017f
            public const int linResultOppG5 = 2131296639;
            
            // aapt resource value: 0x7f09015e
            public const int linResultYouG1 = 2131296606;
            
            // aapt resource value: 0x7f090164
            public const int linResultYouG2 = 2131296612;
            
            // aapt resource value: 0x7f09016e
            public const int linResultYouG3 = 2131296622;
            
            // aapt resource value: 0x7f09017c
            public const int linResultYouG5 = 2131296636;
            
            // aapt resource value: 0x7f09010a
            public const int linSerach = 2131296522;
            
            // aapt resource value: 0x7f0900bc
            public const int linTextList = 2131296444;
            
            // aapt resource value: 0x7f090153
            public const int linTextsOpp = 2131296595;
            
            // aapt resource value: 0x7f09014e
            public const int linTextsYou = 2131296590;
            
            // aapt resource value: 0x7f09010e
            public const int linUserText = 2131296526;
            
            // aapt resource value: 0x7f090112
            public const int linUserText2 = 2131296530;
            
            // aapt resource value: 0x7f09012f
            public const int linUserText3 = 2131296559;
            
            // aapt resource value: 0x7f09014c
            public const int linYou = 2131296588;
            
            // aapt resource value: 0x7f0901a1
            public const int linearLayout = 2131296673;
            
            // aapt resource value: 0x7f0900fc
            public const int linearLayout1 = 2131296508;
            
            // aapt resource value: 0x7f0901a3
            public const int linearLayout15 = 2131296675;
            
            // aapt resource value: 0x7f0900e9
            public const int linearLayout2 = 2131296489;
            
            // aapt resource value: 0x7f0900ff
            public const int linearLayout3 = 2131296511;
            
            // aapt resource value: 0x7f09019e
            public const int linearLayout32 = 2131296670;
            
            // aapt resource value: 0x7f090129
            public const int linearLayout4 = 2131296553;
            
            // aapt resource value: 0x7f090190
            public const int linearLayout5 = 2131296656;
            
            // aapt resource value: 0x7f09019f
            public const int linearLayout88 = 2131296671;
            
            // aapt resource value: 0x7f0900dd
            public const int linppppppp = 2131296477;
            
            // aapt resource value: 0x7f090023
            public const int linroot = 2131296291;
            
            // aapt resource value: 0x7f0900db
            public const int list = 2131296475;
            
            // aapt resource value: 0x7f090024
            public const int listStory = 2131296292;
            
            // aapt resource value: 0x7f090111
            public const int listViewOpp = 2131296529;
            
            // aapt resource value: 0x7f090115
            public const int listViewOpp2 = 2131296533;
            
            // aapt resource value: 0x7f090132
            public const int listViewOpp3 = 2131296562;
            
            // aapt resource value: 0x7f09001d
            public const int ln = 2131296285;
            
            // aapt resource value: 0x7f090146
            public const int lnAll = 2131296582;
            
            // aapt resource value: 0x7f090101
            public const int lnBack = 2131296513;
            
            // aapt resource value: 0x7f09012c
            public const int lnBtns = 2131296556;
            
            // aapt resource value: 0x7f09015d
            public const int lnGame1 = 2131296605;
            
            // aapt resource value: 0x7f090163
            public const int lnGame2 = 2131296611;
            
            // aapt resource value: 0x7f09016d
            public const int lnGame3 = 2131296621;
            
            // aapt resource value: 0x7f090173
            public const int lnGame4 = 2131296627;
            
            // aapt resource value: 0x7f09017b
            public const int lnGame5 = 2131296635;
            
            // aapt resource value: 0x7f090103
            public const int lnPoints = 2131296515;
            
            // aapt resource value: 0x7f09015b
            public const int lnQRate = 2131296603;
            
            // aapt resource value: 0x7f090102
            public const int lnTop = 2131296514;
            
            // aapt resource value: 0x7f090116
            public const int lnrrr = 2131296534;
            
            // aapt resource value: 0x7f090198
            public const int lockImage = 2131296664;
            
            // aapt resource value: 0x7f090001
            public const int myLayout = 2131296257;
            
            // aapt resource value: 0x7f0900cf
            public const int myLayoutttttt = 2131296463;
            
            // aapt resource value: 0x7f0900cc
            public const int myRel = 2131296460;
            
            // aapt resource value: 0x7f090193
            public const int newImage = 2131296659;
            
            // aapt resource value: 0x7f090191
            public const int newItemImage = 2131296657;
            
            // aapt resource value: 0x7f0900dc
            public const int picture = 2131296476;
            
            // aapt resource value: 0x7f0900b4
            public const int progressBar = 2131296436;
            
            // aapt resource value: 0x7f0900d7
            public const int progressBar1 = 2131296471;
            
            // aapt resource value: 0x7f0900fd
            public const int progressBar2 = 2131296509;
            
            // aapt resource value: 0x7f0900df
            public const int progressBarToday = 2131296479;
            
            // aapt resource value: 0x7f0900e1
            public const int radioButton1 = 2131296481;
            
            // aapt resource value: 0x7f0900e3
            public const int radioButton2 = 2131296483;
            
            // aapt resource value: 0x7f0900e5
            public const int radioButton3 = 2131296485;
            
            // aapt resource value: 0x7f0900e7
            public const int radioButton4 = 2131296487;
            
            // aapt resource value: 0x7f090140
            public const int radioButton5 = 2131296576;
            
            // aapt resource value: 0x7f090142
            public const int radioButton6 = 2131296578;
            
            // aapt resource value: 0x7f090187
            public const int radioButtonM1 = 2131296647;
            
            // aapt resource value: 0x7f090188
            public const int radioButtonM2 = 2131296648;
            
            // aapt resource value: 0x7f090189
            public const int radioButtonM3 = 2131296649;
            
            // aapt resource value: 0x7f09018a
            public const int radioButtonM4 = 2131296650;
            
            // aapt resource value: 0x7f0901b6
            public const int radioEn = 2131296694;
            
            // aapt resource value: 0x7f0901b7
            public const int radioFa = 2131296695;
            
            // aapt resource value: 0x7f0900ea
            public const int radioGroup1 = 2131296490;
            
            // aapt resource value: 0x7f0901b5
            public const int radioGroupLanguage = 2131296693;
            
            // aapt resource value: 0x7f0901bb
            public const int radioGroupTheme = 2131296699;
            
            // aapt resource value: 0x7f0901bc
            public const int radioT1 = 2131296700;
            
            // aapt resource value: 0x7f0901bd
            public const int radioT2 = 2131296701;
            
            // aapt resource value: 0x7f0900f2
            public const int rel = 2131296498;
            
            // aapt resource value: 0x7f0900e0
            public const int rel1 = 2131296480;
            
            // aapt resource value: 0x7f0900e2
            public const int rel2 = 2131296482;
            
            // aapt resource value: 0x7f0900e4
            public const int rel3 = 2131296484;
            
            // aapt resource value: 0x7f0900e6
            public const int rel4 = 2131296486;
            
            // aapt resource value: 0x7f0900de
            public const int relLayout3 = 2131296478;
            
            // aapt resource value: 0x7f0901ac
            public const int relativeL = 2131296684;
            
            // aapt resource value: 0x7f0900e8
            public const int relativeLay = 2131296488;
            
            // aapt resource value: 0x7f090094
            public const int relativeLayout = 2131296404;
            
            // aapt resource value: 0x7f090095
            public const int relativeLayout0 = 2131296405;
            
            // aapt resource value: 0x7f090099
            public const int relativeLayout1 = 2131296409;
            
            // aapt resource value: 0x7f09001b
            public const int relativeLayout11 = 2131296283;
            
            // aapt resource value: 0x7f0901be
            public const int relativeLayout12 = 2131296702;
            
            // aapt resource value: 0x7f09009b
            public const int relativeLayout2 = 2131296411;
            
            // aapt resource value: 0x7f09009e
            public const int relativeLayout3 = 2131296414;
            
            // aapt resource value: 0x7f090041
            public const int relativeLayout5 = 2131296321;
            
            // aapt resource value: 0x7f0901bf
            public const int relativeLayout97 = 2131296703;
            
            // aapt resource value: 0x7f0901c1
            public const int relativeLayout98 = 2131296705;
            
            // aapt resource value: 0x7f0901b8
            public const int relativeLayout99 = 2131296696;
            
            // aapt resource value: 0x7f0900a2
            public const int relativeLayoutS = 2131296418;
            
            // aapt resource value: 0x7f0900a6
            public const int relativeLayoutfaen = 2131296422;
            
            // aapt resource value: 0x7f0900a3
            public const int relativeLayoutmean = 2131296419;
            
            // aapt resource value: 0x7f0900ab
            public const int relativeLayoutmeanEN = 2131296427;
            
            // aapt resource value: 0x7f0900a9
            public const int relativeLayoutmeanFaFa = 2131296425;
            
            // aapt resource value: 0x7f090156
            public const int rlPoints1 = 2131296598;
            
            // aapt resource value: 0x7f090159
            public const int rlPoints2 = 2131296601;
            
            // aapt resource value: 0x7f090092
            public const int rotateLeft = 2131296402;
            
            // aapt resource value: 0x7f090093
            public const int rotateRight = 2131296403;
            
            // aapt resource value: 0x7f090090
            public const int save = 2131296400;
            
            // aapt resource value: 0x7f0900d6
            public const int scBack = 2131296470;
            
            // aapt resource value: 0x7f0900cb
            public const int scroll_view = 2131296459;
            
            // aapt resource value: 0x7f0900d2
            public const int seekBar1 = 2131296466;
            
            // aapt resource value: 0x7f0901c0
            public const int soundCheck = 2131296704;
            
            // aapt resource value: 0x7f09019d
            public const int storyImage = 2131296669;
            
            // aapt resource value: 0x7f090051
            public const int text1 = 2131296337;
            
            // aapt resource value: 0x7f090086
            public const int text10 = 2131296390;
            
            // aapt resource value: 0x7f090056
            public const int text2 = 2131296342;
            
            // aapt resource value: 0x7f09005c
            public const int text3 = 2131296348;
            
            // aapt resource value: 0x7f090062
            public const int text4 = 2131296354;
            
            // aapt resource value: 0x7f090068
            public const int text5 = 2131296360;
            
            // aapt resource value: 0x7f09006e
            public const int text6 = 2131296366;
            
            // aapt resource value: 0x7f090074
            public const int text7 = 2131296372;
            
            // aapt resource value: 0x7f09007a
            public const int text8 = 2131296378;
            
            // aapt resource value: 0x7f090080
            public const int text9 = 2131296384;
            
            // aapt resource value: 0x7f09004b
            public const int textGold = 2131296331;
            
            // aapt resource value: 0x7f090005
            public const int textView1 = 2131296261;
            
            // aapt resource value: 0x7f090017
            public const int textView2 = 2131296279;
            
            // aapt resource value: 0x7f0900d0
            public const int textView3 = 2131296464;
            
            // aapt resource value: 0x7f09012b
            public const int textView4 = 2131296555;
            
            // aapt resource value: 0x7f09009c
            public const int textView5 = 2131296412;
            
            // aapt resource value: 0x7f09009f
            public const int textView50 = 2131296415;
            
            // aapt resource value: 0x7f090096
            public const int textView8 = 2131296406;
            
            // aapt resource value: 0x7f09002e
            public const int textViewBor = 2131296302;
            
            // aapt resource value: 0x7f0900b5
            public const int textViewDP = 2131296437;
            
            // aapt resource value: 0x7f0900bf
            public const int textViewDownList = 2131296447;
            
            // aapt resource value: 0x7f0900bb
            public const int textViewInfo = 2131296443;
            
            // aapt resource value: 0x7f0900b9
            public const int textViewInfoText = 2131296441;
            
            // aapt resource value: 0x7f0900bd
            public const int textViewListText = 2131296445;
            
            // aapt resource value: 0x7f090035
            public const int textViewNog = 2131296309;
            
            // aapt resource value: 0x7f090047
            public const int textViewNote1 = 2131296327;
            
            // aapt resource value: 0x7f090048
            public const int textViewNote2 = 2131296328;
            
            // aapt resource value: 0x7f0900ac
            public const int textViewResult0 = 2131296428;
            
            // aapt resource value: 0x7f0900a4
            public const int textViewResult1 = 2131296420;
            
            // aapt resource value: 0x7f0900a5
            public const int textViewResult2 = 2131296421;
            
            // aapt resource value: 0x7f0900aa
            public const int textViewResult3 = 2131296426;
            
            // aapt resource value: 0x7f0900a7
            public const int textViewResult8 = 2131296423;
            
            // aapt resource value: 0x7f0900a8
            public const int textViewResult9 = 2131296424;
            
            // aapt resource value: 0x7f090029
            public const int textViewSof = 2131296297;
            
            // aapt resource value: 0x7f090109
            public const int textViewTS = 2131296521;
            
            // aapt resource value: 0x7f09003e
            public const int textViewTal = 2131296318;
            
            // aapt resource value: 0x7f090044
            public const int textViewhint = 2131296324;
            
            // aapt resource value: 0x7f0901a4
            public const int tglConv = 2131296676;
            
            // aapt resource value: 0x7f0901c3
            public const int tglExam = 2131296707;
            
            // aapt resource value: 0x7f0901a5
            public const int tglHim = 2131296677;
            
            // aapt resource value: 0x7f0901c4
            public const int tglScroll = 2131296708;
            
            // aapt resource value: 0x7f0901a6
            public const int tglYou = 2131296678;
            
            // aapt resource value: 0x7f0901a7
            public const int txt1 = 2131296679;
            
            // aapt resource value: 0x7f0901a8
            public const int txt2 = 2131296680;
            
            // aapt resource value: 0x7f09012e
            public const int txtComm = 2131296558;
            
            // aapt resource value: 0x7f0900f9
            public const int txtCorrect = 2131296505;
            
            // aapt resource value: 0x7f0900d8
            public const int txtCounter = 2131296472;
            
            // aapt resource value: 0x7f09001c
            public const int txtG = 2131296284;
            
            // aapt resource value: 0x7f090138
            public const int txtGPoint = 2131296568;
            
            // aapt resource value: 0x7f090137
            public const int txtGRank = 2131296567;
            
            // aapt resource value: 0x7f090139
            public const int txtGResult = 2131296569;
            
            // aapt resource value: 0x7f090160
            public const int txtGame1 = 2131296608;
            
            // aapt resource value: 0x7f090168
            public const int txtGame2 = 2131296616;
            
            // aapt resource value: 0x7f090170
            public const int txtGame3 = 2131296624;
            
            // aapt resource value: 0x7f090177
            public const int txtGame4 = 2131296631;
            
            // aapt resource value: 0x7f09017e
            public const int txtGame5 = 2131296638;
            
            // aapt resource value: 0x7f09001f
            public const int txtGg = 2131296287;
            
            // aapt resource value: 0x7f0900c3
            public const int txtGramer = 2131296451;
            
            // aapt resource value: 0x7f09018e
            public const int txtGramerFa = 2131296654;
            
            // aapt resource value: 0x7f090182
            public const int txtHelp = 2131296642;
            
            // aapt resource value: 0x7f090104
            public const int txtLevel = 2131296516;
            
            // aapt resource value: 0x7f090196
            public const int txtList1 = 2131296662;
            
            // aapt resource value: 0x7f09019c
            public const int txtList2 = 2131296668;
            
            // aapt resource value: 0x7f090194
            public const int txtNewsCount = 2131296660;
            
            // aapt resource value: 0x7f0900f5
            public const int txtNoAnswer = 2131296501;
            
            // aapt resource value: 0x7f090009
            public const int txtNoteCount = 2131296265;
            
            // aapt resource value: 0x7f090155
            public const int txtOppLevel = 2131296597;
            
            // aapt resource value: 0x7f090154
            public const int txtOppName = 2131296596;
            
            // aapt resource value: 0x7f09015a
            public const int txtPointOpp = 2131296602;
            
            // aapt resource value: 0x7f090157
            public const int txtPointYou = 2131296599;
            
            // aapt resource value: 0x7f090105
            public const int txtPoints = 2131296517;
            
            // aapt resource value: 0x7f0901af
            public const int txtPopUp = 2131296687;
            
            // aapt resource value: 0x7f090107
            public const int txtProfile = 2131296519;
            
            // aapt resource value: 0x7f09015c
            public const int txtQRate = 2131296604;
            
            // aapt resource value: 0x7f09010d
            public const int txtRefresh = 2131296525;
            
            // aapt resource value: 0x7f0900f0
            public const int txtResult1 = 2131296496;
            
            // aapt resource value: 0x7f0900f1
            public const int txtResult2 = 2131296497;
            
            // aapt resource value: 0x7f0900fb
            public const int txtResult3 = 2131296507;
            
            // aapt resource value: 0x7f090162
            public const int txtResultOppG1 = 2131296610;
            
            // aapt resource value: 0x7f090172
            public const int txtResultOppG3 = 2131296626;
            
            // aapt resource value: 0x7f090180
            public const int txtResultOppG5 = 2131296640;
            
            // aapt resource value: 0x7f09015f
            public const int txtResultYouG1 = 2131296607;
            
            // aapt resource value: 0x7f09016f
            public const int txtResultYouG3 = 2131296623;
            
            // aapt resource value: 0x7f09017d
            public const int txtResultYouG5 = 2131296637;
            
            // aapt resource value: 0x7f090119
            public const int txtSen = 2131296537;
            
            // aapt resource value: 0x7f090117
            public const int txtTimer = 2131296535;
            
            // aapt resource value: 0x7f0900b2
            public const int txtTitle = 2131296434;
            
            // aapt resource value: 0x7f090135
            public const int txtUserName = 2131296565;
            
            // aapt resource value: 0x7f09010f
            public const int txtUserText = 2131296527;
            
            // aapt resource value: 0x7f090113
            public const int txtUserText2 = 2131296531;
            
            // aapt resource value: 0x7f090130
            public const int txtUserText3 = 2131296560;
            
            // aapt resource value: 0x7f0900f7
            public const int txtWrong = 2131296503;
            
            // aapt resource value: 0x7f090150
            public const int txtYourLevel = 2131296592;
            
            // aapt resource value: 0x7f09014f
            public const int txtYourName = 2131296591;
            
            // aapt resource value: 0x7f090158
            public const int txtdash = 2131296600;
            
            // aapt resource value: 0x7f0900cd
            public const int videoLayout = 2131296461;
            
            // aapt resource value: 0x7f0900ce
            public const int videoView1 = 2131296462;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public class Layout {
            
            // aapt resource value: 0x7f030000
            public const int ActionBarButton = 2130903040;
            
            // aapt resource value: 0x7f030001
            public const int ActionBarButton2 = 2130903041;
            
            // aapt resource value: 0x7f030002
            public const int ActionBarButton3 = 2130903042;
            
            // aapt resource value: 0x7f030003
            public const int ActionBarButton4 = 2130903043;
            
            // aapt resource value: 0x7f030004
            public const int ActionBarButton5 = 2130903044;
            
            // aapt resource value: 0x7f030005
            public const int ActivationDialog = 2130903045;
            
            // aapt resource value: 0x7f030006
            public const int AddStory = 2130903046;
            
            // aapt resource value: 0x7f030007
            public const int BestD = 2130903047;
            
            // aapt resource value: 0x7f030008
            public const int Buy = 2130903048;
            
            // aapt resource value: 0x7f030009
            public const int Camera = 2130903049;
            
            // aapt resource value: 0x7f03000a
            public const int CourseList = 2130903050;
            
            // aapt resource value: 0x7f03000b
            public const int cropimage = 2130903051;
            
            // aapt resource value: 0x7f03000c
            public const int Dictionary = 2130903052;
            
            // aapt resource value: 0x7f03000d
            public const int DownloadPage = 2130903053;
            
            // aapt resource value: 0x7f03000e
            public const int EnglishTripConv = 2130903054;
            
            // aapt resource value: 0x7f03000f
            public const int FilmPage = 2130903055;
            
            // aapt resource value: 0x7f030010
            public const int FlashCardStudy = 2130903056;
            
            // aapt resource value: 0x7f030011
            public const int FlashCardStudy2 = 2130903057;
            
            // aapt resource value: 0x7f030012
            public const int FlashDialog = 2130903058;
            
            // aapt resource value: 0x7f030013
            public const int FlashListEnd = 2130903059;
            
            // aapt resource value: 0x7f030014
            public const int GameEnter = 2130903060;
            
            // aapt resource value: 0x7f030015
            public const int GameFriendPopUp = 2130903061;
            
            // aapt resource value: 0x7f030016
            public const int GameFriends = 2130903062;
            
            // aapt resource value: 0x7f030017
            public const int GameGeneral = 2130903063;
            
            // aapt resource value: 0x7f030018
            public const int GameGuess = 2130903064;
            
            // aapt resource value: 0x7f030019
            public const int GameLisQuestion = 2130903065;
            
            // aapt resource value: 0x7f03001a
            public const int GameListen = 2130903066;
            
            // aapt resource value: 0x7f03001b
            public const int GameNewPOPUP = 2130903067;
            
            // aapt resource value: 0x7f03001c
            public const int GamePage = 2130903068;
            
            // aapt resource value: 0x7f03001d
            public const int GamePhrasing = 2130903069;
            
            // aapt resource value: 0x7f03001e
            public const int GamePopUp = 2130903070;
            
            // aapt resource value: 0x7f03001f
            public const int GameProfileDialog = 2130903071;
            
            // aapt resource value: 0x7f030020
            public const int GamePuzzle = 2130903072;
            
            // aapt resource value: 0x7f030021
            public const int GamesList = 2130903073;
            
            // aapt resource value: 0x7f030022
            public const int HelpDialog = 2130903074;
            
            // aapt resource value: 0x7f030023
            public const int LessonCharPron = 2130903075;
            
            // aapt resource value: 0x7f030024
            public const int LessonGrammer = 2130903076;
            
            // aapt resource value: 0x7f030025
            public const int LessonListen = 2130903077;
            
            // aapt resource value: 0x7f030026
            public const int LessonPhrasing = 2130903078;
            
            // aapt resource value: 0x7f030027
            public const int LessonPron = 2130903079;
            
            // aapt resource value: 0x7f030028
            public const int LessonPuzzle = 2130903080;
            
            // aapt resource value: 0x7f030029
            public const int LessonQAComplete = 2130903081;
            
            // aapt resource value: 0x7f03002a
            public const int LessonReading = 2130903082;
            
            // aapt resource value: 0x7f03002b
            public const int LessonVerb = 2130903083;
            
            // aapt resource value: 0x7f03002c
            public const int LessonWriting = 2130903084;
            
            // aapt resource value: 0x7f03002d
            public const int LessonWrongs = 2130903085;
            
            // aapt resource value: 0x7f03002e
            public const int List = 2130903086;
            
            // aapt resource value: 0x7f03002f
            public const int List1en = 2130903087;
            
            // aapt resource value: 0x7f030030
            public const int List2 = 2130903088;
            
            // aapt resource value: 0x7f030031
            public const int List3 = 2130903089;
            
            // aapt resource value: 0x7f030032
            public const int List3en = 2130903090;
            
            // aapt resource value: 0x7f030033
            public const int List4 = 2130903091;
            
            // aapt resource value: 0x7f030034
            public const int List5 = 2130903092;
            
            // aapt resource value: 0x7f030035
            public const int List5en = 2130903093;
            
            // aapt resource value: 0x7f030036
            public const int List6 = 2130903094;
            
            // aapt resource value: 0x7f030037
            public const int List7 = 2130903095;
            
            // aapt resource value: 0x7f030038
            public const int List7en = 2130903096;
            
            // aapt resource value: 0x7f030039
            public const int List8 = 2130903097;
            
            // aapt resource value: 0x7f03003a
            public const int List8en = 2130903098;
            
            // aapt resource value: 0x7f03003b
            public const int Loading = 2130903099;
            
            // aapt resource value: 0x7f03003c
            public const int MainList = 2130903100;
            
            // aapt resource value: 0x7f03003d
            public const int MainList2 = 2130903101;
            
            // aapt resource value: 0x7f03003e
            public const int MainListTrip = 2130903102;
            
            // aapt resource value: 0x7f03003f
            public const int MusicPage = 2130903103;
            
            // aapt resource value: 0x7f030040
            public const int NoteDialog = 2130903104;
            
            // aapt resource value: 0x7f030041
            public const int OCR = 2130903105;
            
            // aapt resource value: 0x7f030042
            public const int PercentDialog = 2130903106;
            
            // aapt resource value: 0x7f030043
            public const int PopUp = 2130903107;
            
            // aapt resource value: 0x7f030044
            public const int PopUpDel = 2130903108;
            
            // aapt resource value: 0x7f030045
            public const int ScoreDialog = 2130903109;
            
            // aapt resource value: 0x7f030046
            public const int Settings = 2130903110;
            
            // aapt resource value: 0x7f030047
            public const int SettingsFa = 2130903111;
            
            // aapt resource value: 0x7f030048
            public const int StoryPage = 2130903112;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public class Raw {
            
            // aapt resource value: 0x7f050000
            public const int error = 2131034112;
            
            // aapt resource value: 0x7f050001
            public const int NewMessage = 2131034113;
            
            // aapt resource value: 0x7f050002
            public const int woohoo = 2131034114;
            
            static Raw() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Raw() {
            }
        }
        
        public class String {
            
            // aapt resource value: 0x7f060002
            public const int ApplicationName = 2131099650;
            
            // aapt resource value: 0x7f060001
            public const int Hello = 2131099649;
            
            // aapt resource value: 0x7f060000
            public const int library_name = 2131099648;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
        
        public class Style {
            
            // aapt resource value: 0x7f080004
            public const int MyAnimation = 2131230724;
            
            // aapt resource value: 0x7f080005
            public const int MyAnimation2 = 2131230725;
            
            // aapt resource value: 0x7f080000
            public const int MyTheme = 2131230720;
            
            // aapt resource value: 0x7f080001
            public const int MyTheme_Base = 2131230721;
            
            // aapt resource value: 0x7f080003
            public const int MyTheme_Music = 2131230723;
            
            // aapt resource value: 0x7f080002
            public const int MyTheme_Splash = 2131230722;
            
            // aapt resource value: 0x7f080006
            public const int button_text = 2131230726;
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
    }
}
#pragma warning restore 1591
