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
            
            // aapt resource value: 0x7f040002
            public const int modal400inout = 2130968578;
            
            // aapt resource value: 0x7f040003
            public const int popup_show = 2130968579;
            
            // aapt resource value: 0x7f040004
            public const int slideInUp = 2130968580;
            
            // aapt resource value: 0x7f040005
            public const int Zoom = 2130968581;
            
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
            
            // aapt resource value: 0x7f02007d
            public const int BorderBlack = 2130837629;
            
            // aapt resource value: 0x7f02007e
            public const int BorderLight = 2130837630;
            
            // aapt resource value: 0x7f02007f
            public const int DarkBackRelative = 2130837631;
            
            // aapt resource value: 0x7f020080
            public const int RoundButton = 2130837632;
            
            // aapt resource value: 0x7f020081
            public const int background1 = 2130837633;
            
            // aapt resource value: 0x7f020082
            public const int background4 = 2130837634;
            
            // aapt resource value: 0x7f020083
            public const int backgroundNew = 2130837635;
            
            // aapt resource value: 0x7f020084
            public const int graytrans1 = 2130837636;
            
            // aapt resource value: 0x7f020085
            public const int MyBGGreen = 2130837637;
            
            // aapt resource value: 0x7f020086
            public const int MyBGGreenDark = 2130837638;
            
            // aapt resource value: 0x7f020087
            public const int MyBGMagenta = 2130837639;
            
            // aapt resource value: 0x7f020088
            public const int MyBGMagentaDark = 2130837640;
            
            // aapt resource value: 0x7f020089
            public const int StoryMovieLight = 2130837641;
            
            // aapt resource value: 0x7f02008a
            public const int StoryMovieNight = 2130837642;
            
            // aapt resource value: 0x7f02008b
            public const int back = 2130837643;
            
            // aapt resource value: 0x7f02008c
            public const int background_black = 2130837644;
            
            // aapt resource value: 0x7f02008d
            public const int background_gradient = 2130837645;
            
            // aapt resource value: 0x7f02008e
            public const int background_gradient_light = 2130837646;
            
            // aapt resource value: 0x7f02008f
            public const int background_white = 2130837647;
            
            // aapt resource value: 0x7f020090
            public const int backmain = 2130837648;
            
            // aapt resource value: 0x7f020091
            public const int backtop = 2130837649;
            
            // aapt resource value: 0x7f020092
            public const int backtoptwo = 2130837650;
            
            // aapt resource value: 0x7f020093
            public const int bdesign = 2130837651;
            
            // aapt resource value: 0x7f020094
            public const int bdesignb = 2130837652;
            
            // aapt resource value: 0x7f020095
            public const int film_pause = 2130837653;
            
            // aapt resource value: 0x7f020096
            public const int film_play = 2130837654;
            
            // aapt resource value: 0x7f020097
            public const int lefto = 2130837655;
            
            // aapt resource value: 0x7f020098
            public const int me = 2130837656;
            
            // aapt resource value: 0x7f020099
            public const int men = 2130837657;
            
            // aapt resource value: 0x7f02009a
            public const int pause1164 = 2130837658;
            
            // aapt resource value: 0x7f02009b
            public const int play1164 = 2130837659;
            
            // aapt resource value: 0x7f02009c
            public const int plus11 = 2130837660;
            
            // aapt resource value: 0x7f02009d
            public const int radioCorrect = 2130837661;
            
            // aapt resource value: 0x7f02009e
            public const int radioNormal = 2130837662;
            
            // aapt resource value: 0x7f02009f
            public const int radioWrong = 2130837663;
            
            // aapt resource value: 0x7f0200a0
            public const int righto = 2130837664;
            
            // aapt resource value: 0x7f0200a1
            public const int roundcorner = 2130837665;
            
            // aapt resource value: 0x7f0200a2
            public const int roundcorner_green = 2130837666;
            
            // aapt resource value: 0x7f0200a3
            public const int roundcorner_red = 2130837667;
            
            // aapt resource value: 0x7f0200a4
            public const int BlueChatBackground = 2130837668;
            
            // aapt resource value: 0x7f0200a5
            public const int Grad_Border = 2130837669;
            
            // aapt resource value: 0x7f0200a6
            public const int Grad_Border2 = 2130837670;
            
            // aapt resource value: 0x7f0200a7
            public const int GreenBorder = 2130837671;
            
            // aapt resource value: 0x7f0200a8
            public const int MainPic = 2130837672;
            
            // aapt resource value: 0x7f0200a9
            public const int MainPicL = 2130837673;
            
            // aapt resource value: 0x7f0200aa
            public const int MyRadioButton = 2130837674;
            
            // aapt resource value: 0x7f0200ab
            public const int MyRadioButtonChecked = 2130837675;
            
            // aapt resource value: 0x7f0200ac
            public const int MyRadioButtonRight = 2130837676;
            
            // aapt resource value: 0x7f0200ad
            public const int MyRadioButtonWrong = 2130837677;
            
            // aapt resource value: 0x7f0200ae
            public const int OrangeChatBackground = 2130837678;
            
            // aapt resource value: 0x7f0200af
            public const int RedBorder = 2130837679;
            
            // aapt resource value: 0x7f0200b0
            public const int TransparentBorder = 2130837680;
            
            // aapt resource value: 0x7f0200b1
            public const int background_stack_wood = 2130837681;
            
            // aapt resource value: 0x7f0200b2
            public const int background_wood = 2130837682;
            
            // aapt resource value: 0x7f0200b3
            public const int bgdark = 2130837683;
            
            // aapt resource value: 0x7f0200b4
            public const int bglight = 2130837684;
            
            // aapt resource value: 0x7f0200b5
            public const int bgpurpleland = 2130837685;
            
            // aapt resource value: 0x7f0200b6
            public const int bgredland = 2130837686;
            
            // aapt resource value: 0x7f0200b7
            public const int cat_icon = 2130837687;
            
            // aapt resource value: 0x7f0200b8
            public const int custombackground = 2130837688;
            
            // aapt resource value: 0x7f0200b9
            public const int custombackgroundwhite = 2130837689;
            
            // aapt resource value: 0x7f0200ba
            public const int dimg2480x256 = 2130837690;
            
            // aapt resource value: 0x7f0200bb
            public const int errorn = 2130837691;
            
            // aapt resource value: 0x7f0200bc
            public const int frame_style_d = 2130837692;
            
            // aapt resource value: 0x7f0200bd
            public const int frame_style_p = 2130837693;
            
            // aapt resource value: 0x7f0200be
            public const int good = 2130837694;
            
            // aapt resource value: 0x7f0200bf
            public const int greenSquare = 2130837695;
            
            // aapt resource value: 0x7f0200c0
            public const int green_iconB = 2130837696;
            
            // aapt resource value: 0x7f0200c1
            public const int greenselected = 2130837697;
            
            // aapt resource value: 0x7f0200c2
            public const int grey = 2130837698;
            
            // aapt resource value: 0x7f0200c3
            public const int gridbkDark = 2130837699;
            
            // aapt resource value: 0x7f0200c4
            public const int gridbkLight = 2130837700;
            
            // aapt resource value: 0x7f0200c5
            public const int header_bg = 2130837701;
            
            // aapt resource value: 0x7f0200c6
            public const int header_bg1 = 2130837702;
            
            // aapt resource value: 0x7f0200c7
            public const int op0 = 2130837703;
            
            // aapt resource value: 0x7f0200c8
            public const int op1 = 2130837704;
            
            // aapt resource value: 0x7f0200c9
            public const int opbfull = 2130837705;
            
            // aapt resource value: 0x7f0200ca
            public const int opred = 2130837706;
            
            // aapt resource value: 0x7f0200cb
            public const int options_back = 2130837707;
            
            // aapt resource value: 0x7f0200cc
            public const int options_back2 = 2130837708;
            
            // aapt resource value: 0x7f0200cd
            public const int options_back3 = 2130837709;
            
            // aapt resource value: 0x7f0200ce
            public const int options_back4 = 2130837710;
            
            // aapt resource value: 0x7f0200cf
            public const int puresee2560x1440 = 2130837711;
            
            // aapt resource value: 0x7f0200d0
            public const int radiodark = 2130837712;
            
            // aapt resource value: 0x7f0200d1
            public const int radioselected = 2130837713;
            
            // aapt resource value: 0x7f0200d2
            public const int radiotrue = 2130837714;
            
            // aapt resource value: 0x7f0200d3
            public const int radiowrong = 2130837715;
            
            // aapt resource value: 0x7f0200d4
            public const int rbtn = 2130837716;
            
            // aapt resource value: 0x7f0200d5
            public const int rbtn_false = 2130837717;
            
            // aapt resource value: 0x7f0200d6
            public const int rbtn_press = 2130837718;
            
            // aapt resource value: 0x7f0200d7
            public const int rbtn_true = 2130837719;
            
            // aapt resource value: 0x7f0200d8
            public const int rbtnm = 2130837720;
            
            // aapt resource value: 0x7f0200d9
            public const int rbtnm_false = 2130837721;
            
            // aapt resource value: 0x7f0200da
            public const int rbtnm_press = 2130837722;
            
            // aapt resource value: 0x7f0200db
            public const int rbtnm_true = 2130837723;
            
            // aapt resource value: 0x7f0200dc
            public const int redSquare = 2130837724;
            
            // aapt resource value: 0x7f0200dd
            public const int redtrans2 = 2130837725;
            
            // aapt resource value: 0x7f0200de
            public const int right_icon = 2130837726;
            
            // aapt resource value: 0x7f0200df
            public const int roundnormal = 2130837727;
            
            // aapt resource value: 0x7f0200e0
            public const int roundpressed = 2130837728;
            
            // aapt resource value: 0x7f0200e1
            public const int roundright = 2130837729;
            
            // aapt resource value: 0x7f0200e2
            public const int roundwrong = 2130837730;
            
            // aapt resource value: 0x7f0200e3
            public const int shape_variant10_light_blue_rl = 2130837731;
            
            // aapt resource value: 0x7f0200e4
            public const int shape_variant10_purple_rl = 2130837732;
            
            // aapt resource value: 0x7f0200e5
            public const int start = 2130837733;
            
            // aapt resource value: 0x7f0200e6
            public const int transparent = 2130837734;
            
            // aapt resource value: 0x7f0200e7
            public const int transparentsquare = 2130837735;
            
            // aapt resource value: 0x7f0200e8
            public const int voicen = 2130837736;
            
            // aapt resource value: 0x7f0200e9
            public const int wrong_icon = 2130837737;
            
            // aapt resource value: 0x7f0200ea
            public const int wrongtrans = 2130837738;
            
            // aapt resource value: 0x7f0200eb
            public const int ButtonFile = 2130837739;
            
            // aapt resource value: 0x7f0200ec
            public const int ButtonGreen = 2130837740;
            
            // aapt resource value: 0x7f0200ed
            public const int ButtonRed = 2130837741;
            
            // aapt resource value: 0x7f0200ee
            public const int CButtonB = 2130837742;
            
            // aapt resource value: 0x7f0200ef
            public const int CButtonL = 2130837743;
            
            // aapt resource value: 0x7f0200f0
            public const int Man = 2130837744;
            
            // aapt resource value: 0x7f0200f1
            public const int Monkey1 = 2130837745;
            
            // aapt resource value: 0x7f0200f2
            public const int Monkey2 = 2130837746;
            
            // aapt resource value: 0x7f0200f3
            public const int SmallBg = 2130837747;
            
            // aapt resource value: 0x7f0200f4
            public const int SmallBg2 = 2130837748;
            
            // aapt resource value: 0x7f0200f5
            public const int Un = 2130837749;
            
            // aapt resource value: 0x7f0200f6
            public const int Woman = 2130837750;
            
            // aapt resource value: 0x7f0200f7
            public const int backbutton = 2130837751;
            
            // aapt resource value: 0x7f0200f8
            public const int backbutton1 = 2130837752;
            
            // aapt resource value: 0x7f0200f9
            public const int backgroundLight = 2130837753;
            
            // aapt resource value: 0x7f0200fa
            public const int backgroundNight = 2130837754;
            
            // aapt resource value: 0x7f0200fb
            public const int bgclick = 2130837755;
            
            // aapt resource value: 0x7f0200fc
            public const int btnbordereffectblue = 2130837756;
            
            // aapt resource value: 0x7f0200fd
            public const int btnbordereffectred = 2130837757;
            
            // aapt resource value: 0x7f0200fe
            public const int btngra = 2130837758;
            
            // aapt resource value: 0x7f0200ff
            public const int buttonTW = 2130837759;
            
            // aapt resource value: 0x7f020100
            public const int buttonTWSelected = 2130837760;
            
            // aapt resource value: 0x7f020101
            public const int buttonview = 2130837761;
            
            // aapt resource value: 0x7f020102
            public const int cb = 2130837762;
            
            // aapt resource value: 0x7f020103
            public const int check = 2130837763;
            
            // aapt resource value: 0x7f020104
            public const int chef = 2130837764;
            
            // aapt resource value: 0x7f020105
            public const int cl = 2130837765;
            
            // aapt resource value: 0x7f020106
            public const int closedlocktrans = 2130837766;
            
            // aapt resource value: 0x7f020107
            public const int cowboy = 2130837767;
            
            // aapt resource value: 0x7f020108
            public const int docking = 2130837768;
            
            // aapt resource value: 0x7f020109
            public const int dog = 2130837769;
            
            // aapt resource value: 0x7f02010a
            public const int elephant = 2130837770;
            
            // aapt resource value: 0x7f02010b
            public const int exclamation = 2130837771;
            
            // aapt resource value: 0x7f02010c
            public const int game_13 = 2130837772;
            
            // aapt resource value: 0x7f02010d
            public const int game_14 = 2130837773;
            
            // aapt resource value: 0x7f02010e
            public const int game_15 = 2130837774;
            
            // aapt resource value: 0x7f02010f
            public const int green = 2130837775;
            
            // aapt resource value: 0x7f020110
            public const int greenLockT = 2130837776;
            
            // aapt resource value: 0x7f020111
            public const int icon = 2130837777;
            
            // aapt resource value: 0x7f020112
            public const int king = 2130837778;
            
            // aapt resource value: 0x7f020113
            public const int koalla = 2130837779;
            
            // aapt resource value: 0x7f020114
            public const int lesson_bgrdDark = 2130837780;
            
            // aapt resource value: 0x7f020115
            public const int myshapegame = 2130837781;
            
            // aapt resource value: 0x7f020116
            public const int myshapegame2 = 2130837782;
            
            // aapt resource value: 0x7f020117
            public const int orangebox = 2130837783;
            
            // aapt resource value: 0x7f020118
            public const int owl = 2130837784;
            
            // aapt resource value: 0x7f020119
            public const int puzzle_bgrdDark = 2130837785;
            
            // aapt resource value: 0x7f02011a
            public const int shop = 2130837786;
            
            // aapt resource value: 0x7f02011b
            public const int tiger = 2130837787;
            
            // aapt resource value: 0x7f02011c
            public const int worker = 2130837788;
            
            // aapt resource value: 0x7f02011d
            public const int yellowbox = 2130837789;
            
            // aapt resource value: 0x7f02011e
            public const int zebra = 2130837790;
            
            // aapt resource value: 0x7f02011f
            public const int circular = 2130837791;
            
            // aapt resource value: 0x7f020120
            public const int circularr = 2130837792;
            
            // aapt resource value: 0x7f020121
            public const int progress_circle0 = 2130837793;
            
            // aapt resource value: 0x7f020122
            public const int progress_circle_red0 = 2130837794;
            
            // aapt resource value: 0x7f020123
            public const int progress_circle_gl0 = 2130837795;
            
            // aapt resource value: 0x7f020124
            public const int sad_orange = 2130837796;
            
            // aapt resource value: 0x7f020125
            public const int smile_yellow = 2130837797;
            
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
            
            // aapt resource value: 0x7f0901c5
            public const int txtStory = 2131296709;
            
            // aapt resource value: 0x7f0901c6
            public const int ActionButton = 2131296710;
            
            // aapt resource value: 0x7f0901c7
            public const int ActionButton3 = 2131296711;
            
            // aapt resource value: 0x7f0901c8
            public const int IdbtnDefaultSound = 2131296712;
            
            // aapt resource value: 0x7f0901c9
            public const int MainLayout = 2131296713;
            
            // aapt resource value: 0x7f0901ca
            public const int NoteLayO = 2131296714;
            
            // aapt resource value: 0x7f0901cb
            public const int btnBackPopupHelp = 2131296715;
            
            // aapt resource value: 0x7f0901cc
            public const int btnBackToMain = 2131296716;
            
            // aapt resource value: 0x7f0901cd
            public const int btnBackUP = 2131296717;
            
            // aapt resource value: 0x7f0901ce
            public const int btnBackUP2 = 2131296718;
            
            // aapt resource value: 0x7f0901cf
            public const int btnCamera = 2131296719;
            
            // aapt resource value: 0x7f0901d0
            public const int btnCancel = 2131296720;
            
            // aapt resource value: 0x7f0901d1
            public const int btnClose = 2131296721;
            
            // aapt resource value: 0x7f0901d2
            public const int btnCloseMenu = 2131296722;
            
            // aapt resource value: 0x7f0901d3
            public const int btnCrop = 2131296723;
            
            // aapt resource value: 0x7f0901d4
            public const int btnGallery = 2131296724;
            
            // aapt resource value: 0x7f0901d5
            public const int btnOcr = 2131296725;
            
            // aapt resource value: 0x7f0901d6
            public const int buttonStarT = 2131296726;
            
            // aapt resource value: 0x7f0901d7
            public const int buyValvalia = 2131296727;
            
            // aapt resource value: 0x7f0901d8
            public const int checkBox10 = 2131296728;
            
            // aapt resource value: 0x7f0901d9
            public const int checkBox11 = 2131296729;
            
            // aapt resource value: 0x7f0901da
            public const int checkBox2 = 2131296730;
            
            // aapt resource value: 0x7f0901db
            public const int checkBox3 = 2131296731;
            
            // aapt resource value: 0x7f0901dc
            public const int checkBox4 = 2131296732;
            
            // aapt resource value: 0x7f0901dd
            public const int checkBox5 = 2131296733;
            
            // aapt resource value: 0x7f0901de
            public const int checkBox6 = 2131296734;
            
            // aapt resource value: 0x7f0901df
            public const int checkBox7 = 2131296735;
            
            // aapt resource value: 0x7f0901e0
            public const int checkBox8 = 2131296736;
            
            // aapt resource value: 0x7f0901e1
            public const int checkBox9 = 2131296737;
            
            // aapt resource value: 0x7f0901e2
            public const int checkInt1 = 2131296738;
            
            // aapt resource value: 0x7f0901e3
            public const int checkInt2a = 2131296739;
            
            // aapt resource value: 0x7f0901e4
            public const int checkInt2b = 2131296740;
            
            // aapt resource value: 0x7f0901e5
            public const int checkInt2c = 2131296741;
            
            // aapt resource value: 0x7f0901e6
            public const int checkInt2d = 2131296742;
            
            // aapt resource value: 0x7f0901e7
            public const int checkInt2e = 2131296743;
            
            // aapt resource value: 0x7f0901e8
            public const int checkInt2f = 2131296744;
            
            // aapt resource value: 0x7f0901e9
            public const int checkInt3a = 2131296745;
            
            // aapt resource value: 0x7f0901ea
            public const int checkInt3b = 2131296746;
            
            // aapt resource value: 0x7f0901eb
            public const int checkInt3c = 2131296747;
            
            // aapt resource value: 0x7f0901ec
            public const int checkInt4 = 2131296748;
            
            // aapt resource value: 0x7f0901ed
            public const int chkSound = 2131296749;
            
            // aapt resource value: 0x7f0901ee
            public const int chkUpdate = 2131296750;
            
            // aapt resource value: 0x7f0901ef
            public const int completedImage = 2131296751;
            
            // aapt resource value: 0x7f0901f0
            public const int descText4 = 2131296752;
            
            // aapt resource value: 0x7f0901f1
            public const int downloadImage = 2131296753;
            
            // aapt resource value: 0x7f0901f2
            public const int download_btn = 2131296754;
            
            // aapt resource value: 0x7f0901f3
            public const int download_progress = 2131296755;
            
            // aapt resource value: 0x7f0901f4
            public const int helpTelegram = 2131296756;
            
            // aapt resource value: 0x7f0901f5
            public const int iconDownload4 = 2131296757;
            
            // aapt resource value: 0x7f0901f6
            public const int iconStory4 = 2131296758;
            
            // aapt resource value: 0x7f0901f7
            public const int imageView3 = 2131296759;
            
            // aapt resource value: 0x7f0901f8
            public const int imageView5 = 2131296760;
            
            // aapt resource value: 0x7f0901f9
            public const int imgCrop = 2131296761;
            
            // aapt resource value: 0x7f0901fa
            public const int imgView = 2131296762;
            
            // aapt resource value: 0x7f0901fb
            public const int infoLabel = 2131296763;
            
            // aapt resource value: 0x7f0901fc
            public const int infoText4 = 2131296764;
            
            // aapt resource value: 0x7f0901fd
            public const int item_image3 = 2131296765;
            
            // aapt resource value: 0x7f0901fe
            public const int item_txt1 = 2131296766;
            
            // aapt resource value: 0x7f0901ff
            public const int item_txt2 = 2131296767;
            
            // aapt resource value: 0x7f090200
            public const int item_txt3 = 2131296768;
            
            // aapt resource value: 0x7f090201
            public const int levelImage = 2131296769;
            
            // aapt resource value: 0x7f090202
            public const int lin = 2131296770;
            
            // aapt resource value: 0x7f090203
            public const int lin10 = 2131296771;
            
            // aapt resource value: 0x7f090204
            public const int lin11 = 2131296772;
            
            // aapt resource value: 0x7f090205
            public const int lin22 = 2131296773;
            
            // aapt resource value: 0x7f090206
            public const int lin33 = 2131296774;
            
            // aapt resource value: 0x7f090207
            public const int lin44 = 2131296775;
            
            // aapt resource value: 0x7f090208
            public const int lin6 = 2131296776;
            
            // aapt resource value: 0x7f090209
            public const int lin7 = 2131296777;
            
            // aapt resource value: 0x7f09020a
            public const int lin8 = 2131296778;
            
            // aapt resource value: 0x7f09020b
            public const int lin9 = 2131296779;
            
            // aapt resource value: 0x7f09020c
            public const int linActivate = 2131296780;
            
            // aapt resource value: 0x7f09020d
            public const int linBackLogIn = 2131296781;
            
            // aapt resource value: 0x7f09020e
            public const int linBazaar = 2131296782;
            
            // aapt resource value: 0x7f09020f
            public const int linInfo = 2131296783;
            
            // aapt resource value: 0x7f090210
            public const int linearLayut = 2131296784;
            
            // aapt resource value: 0x7f090211
            public const int liste = 2131296785;
            
            // aapt resource value: 0x7f090212
            public const int logo = 2131296786;
            
            // aapt resource value: 0x7f090213
            public const int logoimage = 2131296787;
            
            // aapt resource value: 0x7f090214
            public const int newLayout = 2131296788;
            
            // aapt resource value: 0x7f090215
            public const int new_item = 2131296789;
            
            // aapt resource value: 0x7f090216
            public const int numberCompleted = 2131296790;
            
            // aapt resource value: 0x7f090217
            public const int playBar = 2131296791;
            
            // aapt resource value: 0x7f090218
            public const int playBar2 = 2131296792;
            
            // aapt resource value: 0x7f090219
            public const int rdEN = 2131296793;
            
            // aapt resource value: 0x7f09021a
            public const int rdFA = 2131296794;
            
            // aapt resource value: 0x7f09021b
            public const int rdT1 = 2131296795;
            
            // aapt resource value: 0x7f09021c
            public const int rdT2 = 2131296796;
            
            // aapt resource value: 0x7f09021d
            public const int scrollView1 = 2131296797;
            
            // aapt resource value: 0x7f09021e
            public const int speedImage = 2131296798;
            
            // aapt resource value: 0x7f09021f
            public const int textBGold = 2131296799;
            
            // aapt resource value: 0x7f090220
            public const int textContNumber = 2131296800;
            
            // aapt resource value: 0x7f090221
            public const int textContTitle = 2131296801;
            
            // aapt resource value: 0x7f090222
            public const int textInt1 = 2131296802;
            
            // aapt resource value: 0x7f090223
            public const int textInt2 = 2131296803;
            
            // aapt resource value: 0x7f090224
            public const int textInt3 = 2131296804;
            
            // aapt resource value: 0x7f090225
            public const int textInt4 = 2131296805;
            
            // aapt resource value: 0x7f090226
            public const int textNote1 = 2131296806;
            
            // aapt resource value: 0x7f090227
            public const int textNote2 = 2131296807;
            
            // aapt resource value: 0x7f090228
            public const int texta = 2131296808;
            
            // aapt resource value: 0x7f090229
            public const int textb = 2131296809;
            
            // aapt resource value: 0x7f09022a
            public const int title = 2131296810;
            
            // aapt resource value: 0x7f09022b
            public const int titleText4 = 2131296811;
            
            // aapt resource value: 0x7f09022c
            public const int txtBottom = 2131296812;
            
            // aapt resource value: 0x7f09022d
            public const int txtDP = 2131296813;
            
            // aapt resource value: 0x7f09022e
            public const int txtEntercode = 2131296814;
            
            // aapt resource value: 0x7f09022f
            public const int txtInfo = 2131296815;
            
            // aapt resource value: 0x7f090230
            public const int txtInfoText = 2131296816;
            
            // aapt resource value: 0x7f090231
            public const int txtLeft = 2131296817;
            
            // aapt resource value: 0x7f090232
            public const int txtNote = 2131296818;
            
            // aapt resource value: 0x7f090233
            public const int txtRight = 2131296819;
            
            // aapt resource value: 0x7f090234
            public const int txtScore = 2131296820;
            
            // aapt resource value: 0x7f090235
            public const int txtScore2 = 2131296821;
            
            // aapt resource value: 0x7f090236
            public const int txtTop = 2131296822;
            
            // aapt resource value: 0x7f090237
            public const int txtView = 2131296823;
            
            // aapt resource value: 0x7f090238
            public const int txtViewTitlePopupHelp = 2131296824;
            
            // aapt resource value: 0x7f090239
            public const int txthint = 2131296825;
            
            // aapt resource value: 0x7f09023a
            public const int txtnews = 2131296826;
            
            // aapt resource value: 0x7f09023b
            public const int Chat = 2131296827;
            
            // aapt resource value: 0x7f09023c
            public const int Exit = 2131296828;
            
            // aapt resource value: 0x7f09023d
            public const int FlashList = 2131296829;
            
            // aapt resource value: 0x7f09023e
            public const int ImageFlash = 2131296830;
            
            // aapt resource value: 0x7f09023f
            public const int LLig = 2131296831;
            
            // aapt resource value: 0x7f090240
            public const int LayoutMiddle = 2131296832;
            
            // aapt resource value: 0x7f090241
            public const int LayoutOut = 2131296833;
            
            // aapt resource value: 0x7f090242
            public const int ListFilmO = 2131296834;
            
            // aapt resource value: 0x7f090243
            public const int ListView1 = 2131296835;
            
            // aapt resource value: 0x7f090244
            public const int LoadingLayout = 2131296836;
            
            // aapt resource value: 0x7f090245
            public const int PunComplete = 2131296837;
            
            // aapt resource value: 0x7f090246
            public const int Videolayout = 2131296838;
            
            // aapt resource value: 0x7f090247
            public const int actionButton = 2131296839;
            
            // aapt resource value: 0x7f090248
            public const int action_play100 = 2131296840;
            
            // aapt resource value: 0x7f090249
            public const int blogage = 2131296841;
            
            // aapt resource value: 0x7f09024a
            public const int btnCafeBazarStore = 2131296842;
            
            // aapt resource value: 0x7f09024b
            public const int btnCloseHelp = 2131296843;
            
            // aapt resource value: 0x7f09024c
            public const int btnCloseHelpOrder = 2131296844;
            
            // aapt resource value: 0x7f09024d
            public const int btnConfirm = 2131296845;
            
            // aapt resource value: 0x7f09024e
            public const int btnEdit = 2131296846;
            
            // aapt resource value: 0x7f09024f
            public const int btnExpandPopup = 2131296847;
            
            // aapt resource value: 0x7f090250
            public const int btnFlashCardInfo = 2131296848;
            
            // aapt resource value: 0x7f090251
            public const int btnFlashCardNo = 2131296849;
            
            // aapt resource value: 0x7f090252
            public const int btnFlashCardYes = 2131296850;
            
            // aapt resource value: 0x7f090253
            public const int btnGoogleStore = 2131296851;
            
            // aapt resource value: 0x7f090254
            public const int btnKnowHotPink = 2131296852;
            
            // aapt resource value: 0x7f090255
            public const int btnKnowPurple = 2131296853;
            
            // aapt resource value: 0x7f090256
            public const int btnMIC1 = 2131296854;
            
            // aapt resource value: 0x7f090257
            public const int btnNext = 2131296855;
            
            // aapt resource value: 0x7f090258
            public const int btnOK_Page1Help = 2131296856;
            
            // aapt resource value: 0x7f090259
            public const int btnOkBlue = 2131296857;
            
            // aapt resource value: 0x7f09025a
            public const int btnPlay = 2131296858;
            
            // aapt resource value: 0x7f09025b
            public const int btn_send = 2131296859;
            
            // aapt resource value: 0x7f09025c
            public const int buttonBack = 2131296860;
            
            // aapt resource value: 0x7f09025d
            public const int buttonC = 2131296861;
            
            // aapt resource value: 0x7f09025e
            public const int buttonNext = 2131296862;
            
            // aapt resource value: 0x7f09025f
            public const int buttonOkPers = 2131296863;
            
            // aapt resource value: 0x7f090260
            public const int dftButton = 2131296864;
            
            // aapt resource value: 0x7f090261
            public const int dismissValvalia = 2131296865;
            
            // aapt resource value: 0x7f090262
            public const int dtmButton = 2131296866;
            
            // aapt resource value: 0x7f090263
            public const int errob1 = 2131296867;
            
            // aapt resource value: 0x7f090264
            public const int errob2 = 2131296868;
            
            // aapt resource value: 0x7f090265
            public const int errtxt = 2131296869;
            
            // aapt resource value: 0x7f090266
            public const int flash = 2131296870;
            
            // aapt resource value: 0x7f090267
            public const int flashCardLayout = 2131296871;
            
            // aapt resource value: 0x7f090268
            public const int flt1 = 2131296872;
            
            // aapt resource value: 0x7f090269
            public const int fltCont = 2131296873;
            
            // aapt resource value: 0x7f09026a
            public const int fltdesc = 2131296874;
            
            // aapt resource value: 0x7f09026b
            public const int fltprice = 2131296875;
            
            // aapt resource value: 0x7f09026c
            public const int fragment_container = 2131296876;
            
            // aapt resource value: 0x7f09026d
            public const int frameL = 2131296877;
            
            // aapt resource value: 0x7f09026e
            public const int framelay = 2131296878;
            
            // aapt resource value: 0x7f09026f
            public const int header2 = 2131296879;
            
            // aapt resource value: 0x7f090270
            public const int helpbutton = 2131296880;
            
            // aapt resource value: 0x7f090271
            public const int helptextTitle = 2131296881;
            
            // aapt resource value: 0x7f090272
            public const int highlight = 2131296882;
            
            // aapt resource value: 0x7f090273
            public const int horn3 = 2131296883;
            
            // aapt resource value: 0x7f090274
            public const int ibWallpaper1 = 2131296884;
            
            // aapt resource value: 0x7f090275
            public const int imWord = 2131296885;
            
            // aapt resource value: 0x7f090276
            public const int imageButtonStart = 2131296886;
            
            // aapt resource value: 0x7f090277
            public const int imgBtnSetting = 2131296887;
            
            // aapt resource value: 0x7f090278
            public const int imgTelegram = 2131296888;
            
            // aapt resource value: 0x7f090279
            public const int imgbtn = 2131296889;
            
            // aapt resource value: 0x7f09027a
            public const int imgbtnB = 2131296890;
            
            // aapt resource value: 0x7f09027b
            public const int imgbtnF = 2131296891;
            
            // aapt resource value: 0x7f09027c
            public const int layoutEnEn = 2131296892;
            
            // aapt resource value: 0x7f09027d
            public const int layoutEnFa = 2131296893;
            
            // aapt resource value: 0x7f09027e
            public const int layoutFaEn = 2131296894;
            
            // aapt resource value: 0x7f09027f
            public const int layoutFaFa = 2131296895;
            
            // aapt resource value: 0x7f090280
            public const int lblText = 2131296896;
            
            // aapt resource value: 0x7f090281
            public const int lblTitle = 2131296897;
            
            // aapt resource value: 0x7f090282
            public const int linearLayoutMain = 2131296898;
            
            // aapt resource value: 0x7f090283
            public const int linearOfActivity = 2131296899;
            
            // aapt resource value: 0x7f090284
            public const int linearroot = 2131296900;
            
            // aapt resource value: 0x7f090285
            public const int listView1 = 2131296901;
            
            // aapt resource value: 0x7f090286
            public const int lnEnEn = 2131296902;
            
            // aapt resource value: 0x7f090287
            public const int lnEnFa = 2131296903;
            
            // aapt resource value: 0x7f090288
            public const int lnFaEn = 2131296904;
            
            // aapt resource value: 0x7f090289
            public const int lnFaFa = 2131296905;
            
            // aapt resource value: 0x7f09028a
            public const int loadingLayout = 2131296906;
            
            // aapt resource value: 0x7f09028b
            public const int lvItems = 2131296907;
            
            // aapt resource value: 0x7f09028c
            public const int mainrelative = 2131296908;
            
            // aapt resource value: 0x7f09028d
            public const int music_list_sub = 2131296909;
            
            // aapt resource value: 0x7f09028e
            public const int musiclistsubremovebutton1 = 2131296910;
            
            // aapt resource value: 0x7f09028f
            public const int musiclistsubremovebutton2 = 2131296911;
            
            // aapt resource value: 0x7f090290
            public const int musiclistsubremovetextView1 = 2131296912;
            
            // aapt resource value: 0x7f090291
            public const int myTxt = 2131296913;
            
            // aapt resource value: 0x7f090292
            public const int mybtn = 2131296914;
            
            // aapt resource value: 0x7f090293
            public const int mylist1 = 2131296915;
            
            // aapt resource value: 0x7f090294
            public const int myrel = 2131296916;
            
            // aapt resource value: 0x7f090295
            public const int pBar = 2131296917;
            
            // aapt resource value: 0x7f090296
            public const int pBarCir = 2131296918;
            
            // aapt resource value: 0x7f090297
            public const int progressBarFlash = 2131296919;
            
            // aapt resource value: 0x7f090298
            public const int progressBarFlashCir = 2131296920;
            
            // aapt resource value: 0x7f090299
            public const int punum = 2131296921;
            
            // aapt resource value: 0x7f09029a
            public const int pwCl = 2131296922;
            
            // aapt resource value: 0x7f09029b
            public const int pwDel = 2131296923;
            
            // aapt resource value: 0x7f09029c
            public const int radio1 = 2131296924;
            
            // aapt resource value: 0x7f09029d
            public const int radio2 = 2131296925;
            
            // aapt resource value: 0x7f09029e
            public const int radio3 = 2131296926;
            
            // aapt resource value: 0x7f09029f
            public const int radio4 = 2131296927;
            
            // aapt resource value: 0x7f0902a0
            public const int radioGroupFlash = 2131296928;
            
            // aapt resource value: 0x7f0902a1
            public const int radio_button1Flash = 2131296929;
            
            // aapt resource value: 0x7f0902a2
            public const int radio_button2Flash = 2131296930;
            
            // aapt resource value: 0x7f0902a3
            public const int radio_button3Flash = 2131296931;
            
            // aapt resource value: 0x7f0902a4
            public const int radio_button4Flash = 2131296932;
            
            // aapt resource value: 0x7f0902a5
            public const int scrollViewtxt = 2131296933;
            
            // aapt resource value: 0x7f0902a6
            public const int scrolls = 2131296934;
            
            // aapt resource value: 0x7f0902a7
            public const int seekbarBook = 2131296935;
            
            // aapt resource value: 0x7f0902a8
            public const int seekbarx = 2131296936;
            
            // aapt resource value: 0x7f0902a9
            public const int textHead = 2131296937;
            
            // aapt resource value: 0x7f0902aa
            public const int textHelp = 2131296938;
            
            // aapt resource value: 0x7f0902ab
            public const int textPopup = 2131296939;
            
            // aapt resource value: 0x7f0902ac
            public const int textViewCounterFlash = 2131296940;
            
            // aapt resource value: 0x7f0902ad
            public const int textViewFlashScore = 2131296941;
            
            // aapt resource value: 0x7f0902ae
            public const int textViewHeader = 2131296942;
            
            // aapt resource value: 0x7f0902af
            public const int texttHelp = 2131296943;
            
            // aapt resource value: 0x7f0902b0
            public const int texttranslate = 2131296944;
            
            // aapt resource value: 0x7f0902b1
            public const int titleLayout = 2131296945;
            
            // aapt resource value: 0x7f0902b2
            public const int toggleButton1 = 2131296946;
            
            // aapt resource value: 0x7f0902b3
            public const int toggleButton2 = 2131296947;
            
            // aapt resource value: 0x7f0902b4
            public const int txt = 2131296948;
            
            // aapt resource value: 0x7f0902b5
            public const int txtA = 2131296949;
            
            // aapt resource value: 0x7f0902b6
            public const int txtBox0 = 2131296950;
            
            // aapt resource value: 0x7f0902b7
            public const int txtBox1 = 2131296951;
            
            // aapt resource value: 0x7f0902b8
            public const int txtBox2 = 2131296952;
            
            // aapt resource value: 0x7f0902b9
            public const int txtBox3 = 2131296953;
            
            // aapt resource value: 0x7f0902ba
            public const int txtChoose1 = 2131296954;
            
            // aapt resource value: 0x7f0902bb
            public const int txtHelpHeader = 2131296955;
            
            // aapt resource value: 0x7f0902bc
            public const int txtPopup = 2131296956;
            
            // aapt resource value: 0x7f0902bd
            public const int txtText = 2131296957;
            
            // aapt resource value: 0x7f0902be
            public const int txtv = 2131296958;
            
            // aapt resource value: 0x7f0902bf
            public const int videoView = 2131296959;
            
            // aapt resource value: 0x7f0902c0
            public const int voice = 2131296960;
            
            // aapt resource value: 0x7f0902c1
            public const int BtnCheck = 2131296961;
            
            // aapt resource value: 0x7f0902c2
            public const int BtnSound = 2131296962;
            
            // aapt resource value: 0x7f0902c3
            public const int BtnSpeech = 2131296963;
            
            // aapt resource value: 0x7f0902c4
            public const int ImgBtn1 = 2131296964;
            
            // aapt resource value: 0x7f0902c5
            public const int ImgBtn2 = 2131296965;
            
            // aapt resource value: 0x7f0902c6
            public const int ImgBtn3 = 2131296966;
            
            // aapt resource value: 0x7f0902c7
            public const int ImgBtn4 = 2131296967;
            
            // aapt resource value: 0x7f0902c8
            public const int Lin1 = 2131296968;
            
            // aapt resource value: 0x7f0902c9
            public const int Lin2 = 2131296969;
            
            // aapt resource value: 0x7f0902ca
            public const int Lin3 = 2131296970;
            
            // aapt resource value: 0x7f0902cb
            public const int Lin4 = 2131296971;
            
            // aapt resource value: 0x7f0902cc
            public const int Lin5 = 2131296972;
            
            // aapt resource value: 0x7f0902cd
            public const int ListSub = 2131296973;
            
            // aapt resource value: 0x7f0902ce
            public const int PBar = 2131296974;
            
            // aapt resource value: 0x7f0902cf
            public const int RadioButton1 = 2131296975;
            
            // aapt resource value: 0x7f0902d0
            public const int RadioButton2 = 2131296976;
            
            // aapt resource value: 0x7f0902d1
            public const int RadioButton3 = 2131296977;
            
            // aapt resource value: 0x7f0902d2
            public const int RadioButton4 = 2131296978;
            
            // aapt resource value: 0x7f0902d3
            public const int RadioGroup1 = 2131296979;
            
            // aapt resource value: 0x7f0902d4
            public const int ReadingScroll = 2131296980;
            
            // aapt resource value: 0x7f0902d5
            public const int adView = 2131296981;
            
            // aapt resource value: 0x7f0902d6
            public const int alertTextDialog = 2131296982;
            
            // aapt resource value: 0x7f0902d7
            public const int alertTextHelp = 2131296983;
            
            // aapt resource value: 0x7f0902d8
            public const int base64 = 2131296984;
            
            // aapt resource value: 0x7f0902d9
            public const int btClose = 2131296985;
            
            // aapt resource value: 0x7f0902da
            public const int btDelete = 2131296986;
            
            // aapt resource value: 0x7f0902db
            public const int btLose = 2131296987;
            
            // aapt resource value: 0x7f0902dc
            public const int btn10 = 2131296988;
            
            // aapt resource value: 0x7f0902dd
            public const int btn11 = 2131296989;
            
            // aapt resource value: 0x7f0902de
            public const int btn12 = 2131296990;
            
            // aapt resource value: 0x7f0902df
            public const int btn13 = 2131296991;
            
            // aapt resource value: 0x7f0902e0
            public const int btn14 = 2131296992;
            
            // aapt resource value: 0x7f0902e1
            public const int btn15 = 2131296993;
            
            // aapt resource value: 0x7f0902e2
            public const int btn16 = 2131296994;
            
            // aapt resource value: 0x7f0902e3
            public const int btn5 = 2131296995;
            
            // aapt resource value: 0x7f0902e4
            public const int btn6 = 2131296996;
            
            // aapt resource value: 0x7f0902e5
            public const int btn7 = 2131296997;
            
            // aapt resource value: 0x7f0902e6
            public const int btn8 = 2131296998;
            
            // aapt resource value: 0x7f0902e7
            public const int btn9 = 2131296999;
            
            // aapt resource value: 0x7f0902e8
            public const int btnListen = 2131297000;
            
            // aapt resource value: 0x7f0902e9
            public const int btnMic = 2131297001;
            
            // aapt resource value: 0x7f0902ea
            public const int btnPopupLeft = 2131297002;
            
            // aapt resource value: 0x7f0902eb
            public const int btnPopupRight = 2131297003;
            
            // aapt resource value: 0x7f0902ec
            public const int btncheck1 = 2131297004;
            
            // aapt resource value: 0x7f0902ed
            public const int buttonAlertDialogNo = 2131297005;
            
            // aapt resource value: 0x7f0902ee
            public const int buttonAlertDialogOk = 2131297006;
            
            // aapt resource value: 0x7f0902ef
            public const int buttonAlertDialogYes = 2131297007;
            
            // aapt resource value: 0x7f0902f0
            public const int buttonHelpActionBar = 2131297008;
            
            // aapt resource value: 0x7f0902f1
            public const int editGrammar = 2131297009;
            
            // aapt resource value: 0x7f0902f2
            public const int imageButtonSpeak = 2131297010;
            
            // aapt resource value: 0x7f0902f3
            public const int imageButtonWord1 = 2131297011;
            
            // aapt resource value: 0x7f0902f4
            public const int imageButtonWord2 = 2131297012;
            
            // aapt resource value: 0x7f0902f5
            public const int imageButtonWord3 = 2131297013;
            
            // aapt resource value: 0x7f0902f6
            public const int imageNotif = 2131297014;
            
            // aapt resource value: 0x7f0902f7
            public const int img = 2131297015;
            
            // aapt resource value: 0x7f0902f8
            public const int imgBack = 2131297016;
            
            // aapt resource value: 0x7f0902f9
            public const int imgGrammar = 2131297017;
            
            // aapt resource value: 0x7f0902fa
            public const int imgPopup = 2131297018;
            
            // aapt resource value: 0x7f0902fb
            public const int imgQuestion = 2131297019;
            
            // aapt resource value: 0x7f0902fc
            public const int layradio1 = 2131297020;
            
            // aapt resource value: 0x7f0902fd
            public const int layradio2 = 2131297021;
            
            // aapt resource value: 0x7f0902fe
            public const int layradio3 = 2131297022;
            
            // aapt resource value: 0x7f0902ff
            public const int layradio4 = 2131297023;
            
            // aapt resource value: 0x7f090300
            public const int linGrammar = 2131297024;
            
            // aapt resource value: 0x7f090301
            public const int linLoadQuestion1 = 2131297025;
            
            // aapt resource value: 0x7f090302
            public const int linLoadQuestion2 = 2131297026;
            
            // aapt resource value: 0x7f090303
            public const int linMain1 = 2131297027;
            
            // aapt resource value: 0x7f090304
            public const int linMain2 = 2131297028;
            
            // aapt resource value: 0x7f090305
            public const int linText = 2131297029;
            
            // aapt resource value: 0x7f090306
            public const int linbtn = 2131297030;
            
            // aapt resource value: 0x7f090307
            public const int linear1 = 2131297031;
            
            // aapt resource value: 0x7f090308
            public const int linear2 = 2131297032;
            
            // aapt resource value: 0x7f090309
            public const int linear3 = 2131297033;
            
            // aapt resource value: 0x7f09030a
            public const int linear4 = 2131297034;
            
            // aapt resource value: 0x7f09030b
            public const int listsub = 2131297035;
            
            // aapt resource value: 0x7f09030c
            public const int proGrammar = 2131297036;
            
            // aapt resource value: 0x7f09030d
            public const int rBackground1 = 2131297037;
            
            // aapt resource value: 0x7f09030e
            public const int rBackground2 = 2131297038;
            
            // aapt resource value: 0x7f09030f
            public const int rBackground3 = 2131297039;
            
            // aapt resource value: 0x7f090310
            public const int rBackground4 = 2131297040;
            
            // aapt resource value: 0x7f090311
            public const int rbtn1 = 2131297041;
            
            // aapt resource value: 0x7f090312
            public const int rbtn2 = 2131297042;
            
            // aapt resource value: 0x7f090313
            public const int rbtn3 = 2131297043;
            
            // aapt resource value: 0x7f090314
            public const int rbtn4 = 2131297044;
            
            // aapt resource value: 0x7f090315
            public const int rbtnm1 = 2131297045;
            
            // aapt resource value: 0x7f090316
            public const int rbtnm2 = 2131297046;
            
            // aapt resource value: 0x7f090317
            public const int rbtnm3 = 2131297047;
            
            // aapt resource value: 0x7f090318
            public const int rbtnm4 = 2131297048;
            
            // aapt resource value: 0x7f090319
            public const int scrView1 = 2131297049;
            
            // aapt resource value: 0x7f09031a
            public const int scrolelesson = 2131297050;
            
            // aapt resource value: 0x7f09031b
            public const int scrollGrammar = 2131297051;
            
            // aapt resource value: 0x7f09031c
            public const int seekbar = 2131297052;
            
            // aapt resource value: 0x7f09031d
            public const int speaker = 2131297053;
            
            // aapt resource value: 0x7f09031e
            public const int sv = 2131297054;
            
            // aapt resource value: 0x7f09031f
            public const int textGramer = 2131297055;
            
            // aapt resource value: 0x7f090320
            public const int textViewNumber = 2131297056;
            
            // aapt resource value: 0x7f090321
            public const int tvw = 2131297057;
            
            // aapt resource value: 0x7f090322
            public const int txt3 = 2131297058;
            
            // aapt resource value: 0x7f090323
            public const int txtAbOut = 2131297059;
            
            // aapt resource value: 0x7f090324
            public const int txtGramerF = 2131297060;
            
            // aapt resource value: 0x7f090325
            public const int txtGrammar = 2131297061;
            
            // aapt resource value: 0x7f090326
            public const int txtPopupMessage = 2131297062;
            
            // aapt resource value: 0x7f090327
            public const int txtQuestionNo = 2131297063;
            
            // aapt resource value: 0x7f090328
            public const int txtResult = 2131297064;
            
            // aapt resource value: 0x7f090329
            public const int txtTitleBox = 2131297065;
            
            // aapt resource value: 0x7f09032a
            public const int txtlevel = 2131297066;
            
            // aapt resource value: 0x7f09032b
            public const int EsmTrans = 2131297067;
            
            // aapt resource value: 0x7f09032c
            public const int ImageView1 = 2131297068;
            
            // aapt resource value: 0x7f09032d
            public const int Score = 2131297069;
            
            // aapt resource value: 0x7f09032e
            public const int Title = 2131297070;
            
            // aapt resource value: 0x7f09032f
            public const int WindowsResult = 2131297071;
            
            // aapt resource value: 0x7f090330
            public const int XButton = 2131297072;
            
            // aapt resource value: 0x7f090331
            public const int accept = 2131297073;
            
            // aapt resource value: 0x7f090332
            public const int btIcon = 2131297074;
            
            // aapt resource value: 0x7f090333
            public const int btNewGame = 2131297075;
            
            // aapt resource value: 0x7f090334
            public const int btRank = 2131297076;
            
            // aapt resource value: 0x7f090335
            public const int btRanking = 2131297077;
            
            // aapt resource value: 0x7f090336
            public const int btn17 = 2131297078;
            
            // aapt resource value: 0x7f090337
            public const int btn18 = 2131297079;
            
            // aapt resource value: 0x7f090338
            public const int btn19 = 2131297080;
            
            // aapt resource value: 0x7f090339
            public const int btn20 = 2131297081;
            
            // aapt resource value: 0x7f09033a
            public const int btnA = 2131297082;
            
            // aapt resource value: 0x7f09033b
            public const int btnC = 2131297083;
            
            // aapt resource value: 0x7f09033c
            public const int btnCloseEdit = 2131297084;
            
            // aapt resource value: 0x7f09033d
            public const int btnCloseRanking = 2131297085;
            
            // aapt resource value: 0x7f09033e
            public const int btnD = 2131297086;
            
            // aapt resource value: 0x7f09033f
            public const int btnE = 2131297087;
            
            // aapt resource value: 0x7f090340
            public const int btnG = 2131297088;
            
            // aapt resource value: 0x7f090341
            public const int btnH = 2131297089;
            
            // aapt resource value: 0x7f090342
            public const int btnI = 2131297090;
            
            // aapt resource value: 0x7f090343
            public const int btnJ = 2131297091;
            
            // aapt resource value: 0x7f090344
            public const int btnK = 2131297092;
            
            // aapt resource value: 0x7f090345
            public const int btnL = 2131297093;
            
            // aapt resource value: 0x7f090346
            public const int btnM = 2131297094;
            
            // aapt resource value: 0x7f090347
            public const int btnN = 2131297095;
            
            // aapt resource value: 0x7f090348
            public const int btnO = 2131297096;
            
            // aapt resource value: 0x7f090349
            public const int btnP = 2131297097;
            
            // aapt resource value: 0x7f09034a
            public const int btnRefreshF = 2131297098;
            
            // aapt resource value: 0x7f09034b
            public const int btnSaveEdit = 2131297099;
            
            // aapt resource value: 0x7f09034c
            public const int btnSearch = 2131297100;
            
            // aapt resource value: 0x7f09034d
            public const int btnStartt = 2131297101;
            
            // aapt resource value: 0x7f09034e
            public const int btnknow = 2131297102;
            
            // aapt resource value: 0x7f09034f
            public const int btnknowblue = 2131297103;
            
            // aapt resource value: 0x7f090350
            public const int btntranslate = 2131297104;
            
            // aapt resource value: 0x7f090351
            public const int buttonCancel = 2131297105;
            
            // aapt resource value: 0x7f090352
            public const int buttonTrue = 2131297106;
            
            // aapt resource value: 0x7f090353
            public const int counterlayout = 2131297107;
            
            // aapt resource value: 0x7f090354
            public const int e1 = 2131297108;
            
            // aapt resource value: 0x7f090355
            public const int e14 = 2131297109;
            
            // aapt resource value: 0x7f090356
            public const int e1opp = 2131297110;
            
            // aapt resource value: 0x7f090357
            public const int e1opp4 = 2131297111;
            
            // aapt resource value: 0x7f090358
            public const int e2 = 2131297112;
            
            // aapt resource value: 0x7f090359
            public const int e24 = 2131297113;
            
            // aapt resource value: 0x7f09035a
            public const int e2opp = 2131297114;
            
            // aapt resource value: 0x7f09035b
            public const int e2opp4 = 2131297115;
            
            // aapt resource value: 0x7f09035c
            public const int e3 = 2131297116;
            
            // aapt resource value: 0x7f09035d
            public const int e34 = 2131297117;
            
            // aapt resource value: 0x7f09035e
            public const int e3opp = 2131297118;
            
            // aapt resource value: 0x7f09035f
            public const int e3opp4 = 2131297119;
            
            // aapt resource value: 0x7f090360
            public const int editSearch = 2131297120;
            
            // aapt resource value: 0x7f090361
            public const int fail = 2131297121;
            
            // aapt resource value: 0x7f090362
            public const int game01 = 2131297122;
            
            // aapt resource value: 0x7f090363
            public const int game02 = 2131297123;
            
            // aapt resource value: 0x7f090364
            public const int game03 = 2131297124;
            
            // aapt resource value: 0x7f090365
            public const int game04 = 2131297125;
            
            // aapt resource value: 0x7f090366
            public const int game05 = 2131297126;
            
            // aapt resource value: 0x7f090367
            public const int gameOp1 = 2131297127;
            
            // aapt resource value: 0x7f090368
            public const int gameOp2 = 2131297128;
            
            // aapt resource value: 0x7f090369
            public const int gamelisterlayout = 2131297129;
            
            // aapt resource value: 0x7f09036a
            public const int icon1 = 2131297130;
            
            // aapt resource value: 0x7f09036b
            public const int icon10 = 2131297131;
            
            // aapt resource value: 0x7f09036c
            public const int icon11 = 2131297132;
            
            // aapt resource value: 0x7f09036d
            public const int icon12 = 2131297133;
            
            // aapt resource value: 0x7f09036e
            public const int icon2 = 2131297134;
            
            // aapt resource value: 0x7f09036f
            public const int icon3 = 2131297135;
            
            // aapt resource value: 0x7f090370
            public const int icon4 = 2131297136;
            
            // aapt resource value: 0x7f090371
            public const int icon5 = 2131297137;
            
            // aapt resource value: 0x7f090372
            public const int icon6 = 2131297138;
            
            // aapt resource value: 0x7f090373
            public const int icon7 = 2131297139;
            
            // aapt resource value: 0x7f090374
            public const int icon8 = 2131297140;
            
            // aapt resource value: 0x7f090375
            public const int icon9 = 2131297141;
            
            // aapt resource value: 0x7f090376
            public const int imageButtonProfile = 2131297142;
            
            // aapt resource value: 0x7f090377
            public const int imgback = 2131297143;
            
            // aapt resource value: 0x7f090378
            public const int layout2 = 2131297144;
            
            // aapt resource value: 0x7f090379
            public const int lin_g1_result_opp = 2131297145;
            
            // aapt resource value: 0x7f09037a
            public const int lin_g1_result_you = 2131297146;
            
            // aapt resource value: 0x7f09037b
            public const int lin_g3_result_opp = 2131297147;
            
            // aapt resource value: 0x7f09037c
            public const int lin_g3_result_you = 2131297148;
            
            // aapt resource value: 0x7f09037d
            public const int lin_g5_result_opp = 2131297149;
            
            // aapt resource value: 0x7f09037e
            public const int lin_g5_result_you = 2131297150;
            
            // aapt resource value: 0x7f09037f
            public const int linear = 2131297151;
            
            // aapt resource value: 0x7f090380
            public const int listFriends = 2131297152;
            
            // aapt resource value: 0x7f090381
            public const int listOpp = 2131297153;
            
            // aapt resource value: 0x7f090382
            public const int listOver = 2131297154;
            
            // aapt resource value: 0x7f090383
            public const int listRequest = 2131297155;
            
            // aapt resource value: 0x7f090384
            public const int listWait = 2131297156;
            
            // aapt resource value: 0x7f090385
            public const int list_back = 2131297157;
            
            // aapt resource value: 0x7f090386
            public const int listicon1 = 2131297158;
            
            // aapt resource value: 0x7f090387
            public const int listicon2 = 2131297159;
            
            // aapt resource value: 0x7f090388
            public const int loading = 2131297160;
            
            // aapt resource value: 0x7f090389
            public const int loadingTxt = 2131297161;
            
            // aapt resource value: 0x7f09038a
            public const int loadinglayout = 2131297162;
            
            // aapt resource value: 0x7f09038b
            public const int mylay = 2131297163;
            
            // aapt resource value: 0x7f09038c
            public const int myscrl = 2131297164;
            
            // aapt resource value: 0x7f09038d
            public const int opp1 = 2131297165;
            
            // aapt resource value: 0x7f09038e
            public const int opp2 = 2131297166;
            
            // aapt resource value: 0x7f09038f
            public const int opp3 = 2131297167;
            
            // aapt resource value: 0x7f090390
            public const int pTxt = 2131297168;
            
            // aapt resource value: 0x7f090391
            public const int progressBarR = 2131297169;
            
            // aapt resource value: 0x7f090392
            public const int progressbargame3 = 2131297170;
            
            // aapt resource value: 0x7f090393
            public const int radio5 = 2131297171;
            
            // aapt resource value: 0x7f090394
            public const int radio6 = 2131297172;
            
            // aapt resource value: 0x7f090395
            public const int reject = 2131297173;
            
            // aapt resource value: 0x7f090396
            public const int result = 2131297174;
            
            // aapt resource value: 0x7f090397
            public const int results_opp1 = 2131297175;
            
            // aapt resource value: 0x7f090398
            public const int results_opp3 = 2131297176;
            
            // aapt resource value: 0x7f090399
            public const int results_opp5 = 2131297177;
            
            // aapt resource value: 0x7f09039a
            public const int results_your1 = 2131297178;
            
            // aapt resource value: 0x7f09039b
            public const int results_your3 = 2131297179;
            
            // aapt resource value: 0x7f09039c
            public const int results_your5 = 2131297180;
            
            // aapt resource value: 0x7f09039d
            public const int root = 2131297181;
            
            // aapt resource value: 0x7f09039e
            public const int scroll1 = 2131297182;
            
            // aapt resource value: 0x7f09039f
            public const int scrollLoaded = 2131297183;
            
            // aapt resource value: 0x7f0903a0
            public const int scrollViewF = 2131297184;
            
            // aapt resource value: 0x7f0903a1
            public const int start = 2131297185;
            
            // aapt resource value: 0x7f0903a2
            public const int textlevel1 = 2131297186;
            
            // aapt resource value: 0x7f0903a3
            public const int textlevel2 = 2131297187;
            
            // aapt resource value: 0x7f0903a4
            public const int textname1 = 2131297188;
            
            // aapt resource value: 0x7f0903a5
            public const int textname2 = 2131297189;
            
            // aapt resource value: 0x7f0903a6
            public const int textpoint1 = 2131297190;
            
            // aapt resource value: 0x7f0903a7
            public const int textpoint2 = 2131297191;
            
            // aapt resource value: 0x7f0903a8
            public const int textrate = 2131297192;
            
            // aapt resource value: 0x7f0903a9
            public const int timerlayout = 2131297193;
            
            // aapt resource value: 0x7f0903aa
            public const int titleText = 2131297194;
            
            // aapt resource value: 0x7f0903ab
            public const int txtComment = 2131297195;
            
            // aapt resource value: 0x7f0903ac
            public const int txtGamestatus = 2131297196;
            
            // aapt resource value: 0x7f0903ad
            public const int txtLoad = 2131297197;
            
            // aapt resource value: 0x7f0903ae
            public const int txtMessage = 2131297198;
            
            // aapt resource value: 0x7f0903af
            public const int txtNameStatus = 2131297199;
            
            // aapt resource value: 0x7f0903b0
            public const int txtRanking = 2131297200;
            
            // aapt resource value: 0x7f0903b1
            public const int txtSentence = 2131297201;
            
            // aapt resource value: 0x7f0903b2
            public const int txtStatus = 2131297202;
            
            // aapt resource value: 0x7f0903b3
            public const int txtTS = 2131297203;
            
            // aapt resource value: 0x7f0903b4
            public const int txtText1 = 2131297204;
            
            // aapt resource value: 0x7f0903b5
            public const int txtText2 = 2131297205;
            
            // aapt resource value: 0x7f0903b6
            public const int txtText3 = 2131297206;
            
            // aapt resource value: 0x7f0903b7
            public const int txtText4 = 2131297207;
            
            // aapt resource value: 0x7f0903b8
            public const int txtTextMsg = 2131297208;
            
            // aapt resource value: 0x7f0903b9
            public const int txtTranslate = 2131297209;
            
            // aapt resource value: 0x7f0903ba
            public const int txt_game1 = 2131297210;
            
            // aapt resource value: 0x7f0903bb
            public const int txt_game2 = 2131297211;
            
            // aapt resource value: 0x7f0903bc
            public const int txt_game3 = 2131297212;
            
            // aapt resource value: 0x7f0903bd
            public const int txt_game4 = 2131297213;
            
            // aapt resource value: 0x7f0903be
            public const int txt_game5 = 2131297214;
            
            // aapt resource value: 0x7f0903bf
            public const int txtkey = 2131297215;
            
            // aapt resource value: 0x7f0903c0
            public const int txtpoint = 2131297216;
            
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
            
            // aapt resource value: 0x7f030049
            public const int CropImage = 2130903113;
            
            // aapt resource value: 0x7f03004a
            public const int CustomActionBarLayout = 2130903114;
            
            // aapt resource value: 0x7f03004b
            public const int CustomListItemMydown3 = 2130903115;
            
            // aapt resource value: 0x7f03004c
            public const int Download = 2130903116;
            
            // aapt resource value: 0x7f03004d
            public const int DrawerMenu = 2130903117;
            
            // aapt resource value: 0x7f03004e
            public const int HelpPopup = 2130903118;
            
            // aapt resource value: 0x7f03004f
            public const int ListContentStory11 = 2130903119;
            
            // aapt resource value: 0x7f030050
            public const int Main_Page = 2130903120;
            
            // aapt resource value: 0x7f030051
            public const int Main_Page_4 = 2130903121;
            
            // aapt resource value: 0x7f030052
            public const int Main_Page_Action = 2130903122;
            
            // aapt resource value: 0x7f030053
            public const int Note = 2130903123;
            
            // aapt resource value: 0x7f030054
            public const int SettingsEn = 2130903124;
            
            // aapt resource value: 0x7f030055
            public const int fragment_endWidget = 2130903125;
            
            // aapt resource value: 0x7f030056
            public const int fragment_endWidget1 = 2130903126;
            
            // aapt resource value: 0x7f030057
            public const int headerClass = 2130903127;
            
            // aapt resource value: 0x7f030058
            public const int list_item_titleOneLine_dayTheme = 2130903128;
            
            // aapt resource value: 0x7f030059
            public const int list_item_titleOneLine_nightTheme = 2130903129;
            
            // aapt resource value: 0x7f03005a
            public const int list_item_titleThreeLine_dayTheme = 2130903130;
            
            // aapt resource value: 0x7f03005b
            public const int list_item_titleThreeLine_nightTheme = 2130903131;
            
            // aapt resource value: 0x7f03005c
            public const int lv_item_3 = 2130903132;
            
            // aapt resource value: 0x7f03005d
            public const int lv_lock_item_3 = 2130903133;
            
            // aapt resource value: 0x7f03005e
            public const int lv_lock_item_3_eng = 2130903134;
            
            // aapt resource value: 0x7f03005f
            public const int lv_nolock_item_3 = 2130903135;
            
            // aapt resource value: 0x7f030060
            public const int lv_nolock_item_3_eng = 2130903136;
            
            // aapt resource value: 0x7f030061
            public const int popupHelp = 2130903137;
            
            // aapt resource value: 0x7f030062
            public const int popup_window3 = 2130903138;
            
            // aapt resource value: 0x7f030063
            public const int ActionBar = 2130903139;
            
            // aapt resource value: 0x7f030064
            public const int ActionBarTheme = 2130903140;
            
            // aapt resource value: 0x7f030065
            public const int ActionBarTheme_Light = 2130903141;
            
            // aapt resource value: 0x7f030066
            public const int ActionbarView1 = 2130903142;
            
            // aapt resource value: 0x7f030067
            public const int ConvPage = 2130903143;
            
            // aapt resource value: 0x7f030068
            public const int CustomActionBar = 2130903144;
            
            // aapt resource value: 0x7f030069
            public const int DarkActivity_template_list = 2130903145;
            
            // aapt resource value: 0x7f03006a
            public const int FilmListDark = 2130903146;
            
            // aapt resource value: 0x7f03006b
            public const int FilmListLight = 2130903147;
            
            // aapt resource value: 0x7f03006c
            public const int FilmListSubLongClickDialog = 2130903148;
            
            // aapt resource value: 0x7f03006d
            public const int FlashCard = 2130903149;
            
            // aapt resource value: 0x7f03006e
            public const int FlashCardSub = 2130903150;
            
            // aapt resource value: 0x7f03006f
            public const int FlashCardW = 2130903151;
            
            // aapt resource value: 0x7f030070
            public const int HelpPopUp = 2130903152;
            
            // aapt resource value: 0x7f030071
            public const int Label = 2130903153;
            
            // aapt resource value: 0x7f030072
            
            // aapt resource value: 0x7f030073
            public const int LayoutBlack = 2130903155;
            
            // aapt resource value: 0x7f030074
            public const int LayoutFasl = 2130903156;
            
            // aapt resource value: 0x7f030075
            public const int LayoutFaslNight = 2130903157;
            
            // aapt resource value: 0x7f030076
            public const int Layout_Popup = 2130903158;
            
            // aapt resource value: 0x7f030077
            public const int List_Night = 2130903159;
            
            // aapt resource value: 0x7f030078
            public const int LongpressClickPopup = 2130903160;
            
            // aapt resource value: 0x7f030079
            public const int MusicList = 2130903161;
            
            // aapt resource value: 0x7f03007a
            public const int MusicListS = 2130903162;
            
            // aapt resource value: 0x7f03007b
            public const int Music_List_sub = 2130903163;
            
            // aapt resource value: 0x7f03007c
            public const int Music_List_sub_night = 2130903164;
            
            // aapt resource value: 0x7f03007d
            public const int Page1Help = 2130903165;
            
            // aapt resource value: 0x7f03007e
            public const int PopHWDelete = 2130903166;
            
            // aapt resource value: 0x7f03007f
            public const int PopHWStoryList = 2130903167;
            
            // aapt resource value: 0x7f030080
            public const int PopUpBigFlash = 2130903168;
            
            // aapt resource value: 0x7f030081
            public const int PopUpPage1EBook = 2130903169;
            
            // aapt resource value: 0x7f030082
            public const int RobotoPage2 = 2130903170;
            
            // aapt resource value: 0x7f030083
            public const int StoryList = 2130903171;
            
            // aapt resource value: 0x7f030084
            public const int StoryList1 = 2130903172;
            
            // aapt resource value: 0x7f030085
            public const int StoryList2 = 2130903173;
            
            // aapt resource value: 0x7f030086
            public const int TranslatePopUp = 2130903174;
            
            // aapt resource value: 0x7f030087
            public const int WordPopup = 2130903175;
            
            // aapt resource value: 0x7f030088
            public const int action_bar = 2130903176;
            
            // aapt resource value: 0x7f030089
            public const int actionbar_layout = 2130903177;
            
            // aapt resource value: 0x7f03008a
            public const int actionbar_title1170 = 2130903178;
            
            // aapt resource value: 0x7f03008b
            public const int activity_template_list = 2130903179;
            
            // aapt resource value: 0x7f03008c
            public const int dictionarytop = 2130903180;
            
            // aapt resource value: 0x7f03008d
            public const int dictionarytop2 = 2130903181;
            
            // aapt resource value: 0x7f03008e
            public const int helppop = 2130903182;
            
            // aapt resource value: 0x7f03008f
            public const int helppopup = 2130903183;
            
            // aapt resource value: 0x7f030090
            public const int layout = 2130903184;
            
            // aapt resource value: 0x7f030091
            public const int layout_night = 2130903185;
            
            // aapt resource value: 0x7f030092
            public const int lessonslayout = 2130903186;
            
            // aapt resource value: 0x7f030093
            public const int lessonslayoutM = 2130903187;
            
            // aapt resource value: 0x7f030094
            public const int list_item = 2130903188;
            
            // aapt resource value: 0x7f030095
            public const int main1 = 2130903189;
            
            // aapt resource value: 0x7f030096
            public const int musiclistsubremovepopup = 2130903190;
            
            // aapt resource value: 0x7f030097
            public const int mypopup = 2130903191;
            
            // aapt resource value: 0x7f030098
            public const int note = 2130903192;
            
            // aapt resource value: 0x7f030099
            public const int personalpop = 2130903193;
            
            // aapt resource value: 0x7f03009a
            public const int popmenu1 = 2130903194;
            
            // aapt resource value: 0x7f03009b
            public const int popup_layout = 2130903195;
            
            // aapt resource value: 0x7f03009c
            public const int pwLay = 2130903196;
            
            // aapt resource value: 0x7f03009d
            public const int story = 2130903197;
            
            // aapt resource value: 0x7f03009e
            public const int storyDark = 2130903198;
            
            // aapt resource value: 0x7f03009f
            public const int telegrampopupmenu = 2130903199;
            
            // aapt resource value: 0x7f0300a0
            public const int WordSelector = 2130903200;
            
            // aapt resource value: 0x7f0300a1
            public const int Activity_LessonVerb = 2130903201;
            
            // aapt resource value: 0x7f0300a2
            public const int AlertDialogCustom = 2130903202;
            
            // aapt resource value: 0x7f0300a3
            public const int AlertDialogCustomYes = 2130903203;
            
            // aapt resource value: 0x7f0300a4
            public const int CourseListSubLayout = 2130903204;
            
            // aapt resource value: 0x7f0300a5
            public const int CourseListSubLayout1 = 2130903205;
            
            // aapt resource value: 0x7f0300a6
            public const int FlashListResult = 2130903206;
            
            // aapt resource value: 0x7f0300a7
            public const int Grammar = 2130903207;
            
            // aapt resource value: 0x7f0300a8
            public const int Lesson = 2130903208;
            
            // aapt resource value: 0x7f0300a9
            public const int LessonList = 2130903209;
            
            // aapt resource value: 0x7f0300aa
            public const int LessonListRed = 2130903210;
            
            // aapt resource value: 0x7f0300ab
            public const int PopupWindowAbOutLayout = 2130903211;
            
            // aapt resource value: 0x7f0300ac
            public const int PopupWindowLongClick = 2130903212;
            
            // aapt resource value: 0x7f0300ad
            public const int ReadingLesson = 2130903213;
            
            // aapt resource value: 0x7f0300ae
            public const int actionBar = 2130903214;
            
            // aapt resource value: 0x7f0300af
            public const int course_listsub = 2130903215;
            
            // aapt resource value: 0x7f0300b0
            public const int course_listsub2 = 2130903216;
            
            // aapt resource value: 0x7f0300b1
            public const int layout_lesson_phrasing = 2130903217;
            
            // aapt resource value: 0x7f0300b2
            public const int lesson_speaking = 2130903218;
            
            // aapt resource value: 0x7f0300b3
            public const int lesson_wrong = 2130903219;
            
            // aapt resource value: 0x7f0300b4
            public const int lessoncharpron = 2130903220;
            
            // aapt resource value: 0x7f0300b5
            public const int popup_message = 2130903221;
            
            // aapt resource value: 0x7f0300b6
            public const int row = 2130903222;
            
            // aapt resource value: 0x7f0300b7
            public const int LayoutWhite = 2130903223;
            
            // aapt resource value: 0x7f0300b8
            public const int GameRanking = 2130903224;
            
            // aapt resource value: 0x7f0300b9
            public const int GameResult = 2130903225;
            
            // aapt resource value: 0x7f0300ba
            public const int Games = 2130903226;
            
            // aapt resource value: 0x7f0300bb
            public const int GuessLayout = 2130903227;
            
            // aapt resource value: 0x7f0300bc
            public const int List_Games = 2130903228;
            
            // aapt resource value: 0x7f0300bd
            public const int ListenPop = 2130903229;
            
            // aapt resource value: 0x7f0300be
            public const int LoadingBlockL = 2130903230;
            
            // aapt resource value: 0x7f0300bf
            public const int LoadingPopUp = 2130903231;
            
            // aapt resource value: 0x7f0300c0
            public const int LoadingPopup = 2130903232;
            
            // aapt resource value: 0x7f0300c1
            public const int PLogin = 2130903233;
            
            // aapt resource value: 0x7f0300c2
            public const int PopupWindow = 2130903234;
            
            // aapt resource value: 0x7f0300c3
            public const int XGameStatus = 2130903235;
            
            // aapt resource value: 0x7f0300c4
            public const int XNewGame_dialog = 2130903236;
            
            // aapt resource value: 0x7f0300c5
            public const int XReqDialog = 2130903237;
            
            // aapt resource value: 0x7f0300c6
            public const int activity_games = 2130903238;
            
            // aapt resource value: 0x7f0300c7
            public const int custom_popup3 = 2130903239;
            
            // aapt resource value: 0x7f0300c8
            public const int edit_Icon = 2130903240;
            
            // aapt resource value: 0x7f0300c9
            public const int gpuzzle = 2130903241;
            
            // aapt resource value: 0x7f0300ca
            public const int popup = 2130903242;
            
            // aapt resource value: 0x7f0300cb
            public const int popup30 = 2130903243;
            
            // aapt resource value: 0x7f0300cc
            public const int popup_loading = 2130903244;
            
            // aapt resource value: 0x7f0300cd
            public const int popuploading = 2130903245;
            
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
            
            // aapt resource value: 0x7f050003
            public const int notify = 2131034115;
            
            // aapt resource value: 0x7f050004
            public const int ding2 = 2131034116;
            
            // aapt resource value: 0x7f050005
            public const int ok = 2131034117;
            
            // aapt resource value: 0x7f050006
            public const int suc = 2131034118;
            
            // aapt resource value: 0x7f050007
            public const int try3 = 2131034119;
            
            // aapt resource value: 0x7f050008
            public const int Error = 2131034120;
            
            // aapt resource value: 0x7f050009
            public const int ErrorSound = 2131034121;
            
            // aapt resource value: 0x7f05000a
            public const int Money = 2131034122;
            
            // aapt resource value: 0x7f05000b
            public const int SuccessSound = 2131034123;
            
            // aapt resource value: 0x7f05000c
            public const int checkingsound2 = 2131034124;
            
            // aapt resource value: 0x7f05000d
            public const int success1 = 2131034125;
            
            // aapt resource value: 0x7f05000e
            public const int testerror = 2131034126;
            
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
            
            // aapt resource value: 0x7f060003
            public const int file10 = 2131099651;
            
            // aapt resource value: 0x7f060004
            public const int file11 = 2131099652;
            
            // aapt resource value: 0x7f060005
            public const int file13 = 2131099653;
            
            // aapt resource value: 0x7f060006
            public const int file14 = 2131099654;
            
            // aapt resource value: 0x7f060007
            public const int file15 = 2131099655;
            
            // aapt resource value: 0x7f060008
            public const int file16 = 2131099656;
            
            // aapt resource value: 0x7f060009
            public const int CHOISEbb = 2131099657;
            
            // aapt resource value: 0x7f06000a
            public const int CheckForMe = 2131099658;
            
            // aapt resource value: 0x7f06000b
            public const int CheckForMe2 = 2131099659;
            
            // aapt resource value: 0x7f06000c
            public const int ET = 2131099660;
            
            // aapt resource value: 0x7f06000d
            public const int QuestionGoogle = 2131099661;
            
            // aapt resource value: 0x7f06000e
            public const int QuestionGoogle2 = 2131099662;
            
            // aapt resource value: 0x7f06000f
            public const int Researchbtn = 2131099663;
            
            // aapt resource value: 0x7f060010
            public const int Researchbtn2 = 2131099664;
            
            // aapt resource value: 0x7f060011
            public const int TranslationReady = 2131099665;
            
            // aapt resource value: 0x7f060012
            public const int TranslationReady2 = 2131099666;
            
            // aapt resource value: 0x7f060013
            public const int YOURb4 = 2131099667;
            
            // aapt resource value: 0x7f060014
            public const int YOURbb = 2131099668;
            
            // aapt resource value: 0x7f060015
            public const int btnExit2 = 2131099669;
            
            // aapt resource value: 0x7f060016
            public const int cafebazarstore = 2131099670;
            
            // aapt resource value: 0x7f060017
            public const int corruptedfile1 = 2131099671;
            
            // aapt resource value: 0x7f060018
            public const int corruptedfile2 = 2131099672;
            
            // aapt resource value: 0x7f060019
            public const int downloadEnEn = 2131099673;
            
            // aapt resource value: 0x7f06001a
            public const int downloadEnFa = 2131099674;
            
            // aapt resource value: 0x7f06001b
            public const int downloadImage = 2131099675;
            
            // aapt resource value: 0x7f06001c
            public const int getstring1 = 2131099676;
            
            // aapt resource value: 0x7f06001d
            public const int getstring2 = 2131099677;
            
            // aapt resource value: 0x7f06001e
            public const int getstring4 = 2131099678;
            
            // aapt resource value: 0x7f06001f
            public const int getstring5 = 2131099679;
            
            // aapt resource value: 0x7f060020
            public const int getstringforDownload = 2131099680;
            
            // aapt resource value: 0x7f060021
            public const int hadagentasadaf = 2131099681;
            
            // aapt resource value: 0x7f060022
            public const int help2 = 2131099682;
            
            // aapt resource value: 0x7f060023
            public const int helper3 = 2131099683;
            
            // aapt resource value: 0x7f060024
            public const int helper4 = 2131099684;
            
            // aapt resource value: 0x7f060025
            public const int invalidLanguage = 2131099685;
            
            // aapt resource value: 0x7f060026
            public const int localeSettings = 2131099686;
            
            // aapt resource value: 0x7f060027
            public const int lookupforme = 2131099687;
            
            // aapt resource value: 0x7f060028
            public const int lookupforme2 = 2131099688;
            
            // aapt resource value: 0x7f060029
            public const int neweroff = 2131099689;
            
            // aapt resource value: 0x7f06002a
            public const int nonetwork = 2131099690;
            
            // aapt resource value: 0x7f06002b
            public const int requests2_5 = 2131099691;
            
            // aapt resource value: 0x7f06002c
            public const int requests2_51 = 2131099692;
            
            // aapt resource value: 0x7f06002d
            public const int speak2 = 2131099693;
            
            // aapt resource value: 0x7f06002e
            public const int tprehitempty = 2131099694;
            
            // aapt resource value: 0x7f06002f
            public const int tprehitempty2 = 2131099695;
            
            // aapt resource value: 0x7f060030
            public const int tprehitempty3 = 2131099696;
            
            // aapt resource value: 0x7f060031
            public const int ttsHelp = 2131099697;
            
            // aapt resource value: 0x7f060032
            public const int ttsHelp2 = 2131099698;
            
            // aapt resource value: 0x7f060033
            public const int update = 2131099699;
            
            // aapt resource value: 0x7f060034
            public const int warningdl = 2131099700;
            
            // aapt resource value: 0x7f060035
            public const int wordlist = 2131099701;
            
            // aapt resource value: 0x7f060036
            public const int wordlist2 = 2131099702;
            
            // aapt resource value: 0x7f060037
            public const int cantview = 2131099703;
            
            // aapt resource value: 0x7f060038
            public const int cantview1 = 2131099704;
            
            // aapt resource value: 0x7f060039
            public const int delete_err_msg = 2131099705;
            
            // aapt resource value: 0x7f06003a
            public const int delete_err_msg1 = 2131099706;
            
            // aapt resource value: 0x7f06003b
            public const int downloadsfordetails = 2131099707;
            
            // aapt resource value: 0x7f06003c
            public const int downloadsfordetailse = 2131099708;
            
            // aapt resource value: 0x7f06003d
            public const int loss1 = 2131099709;
            
            // aapt resource value: 0x7f06003e
            public const int lsubdesc = 2131099710;
            
            // aapt resource value: 0x7f06003f
            public const int lsubdesc1 = 2131099711;
            
            // aapt resource value: 0x7f060040
            public const int alreadyFriend = 2131099712;
            
            // aapt resource value: 0x7f060041
            public const int btnKnow = 2131099713;
            
            // aapt resource value: 0x7f060042
            public const int btnKnowBlue = 2131099714;
            
            // aapt resource value: 0x7f060043
            public const int btnTranslate = 2131099715;
            
            // aapt resource value: 0x7f060044
            public const int fRdone = 2131099716;
            
            // aapt resource value: 0x7f060045
            public const int fjdone = 2131099717;
            
            // aapt resource value: 0x7f060046
            public const int loadFriendsTrue = 2131099718;
            
            // aapt resource value: 0x7f060047
            public const int loadGameTrue = 2131099719;
            
            // aapt resource value: 0x7f060048
            public const int refresh = 2131099720;
            
            // aapt resource value: 0x7f060049
            public const int searchNewFriend = 2131099721;
            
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
            
            // aapt resource value: 0x7f080007
            public const int Animation_Popup_Top = 2131230727;
            
            // aapt resource value: 0x7f080008
            public const int PopupAnimation = 2131230728;
            
            // aapt resource value: 0x7f080009
            public const int animationHelp = 2131230729;
            
            // aapt resource value: 0x7f08000a
            public const int AnimatePopUp = 2131230730;
            
            // aapt resource value: 0x7f08000b
            public const int Animation = 2131230731;
            
            // aapt resource value: 0x7f08000c
            public const int AnimationBottomFade = 2131230732;
            
            // aapt resource value: 0x7f08000d
            public const int AnimationPop = 2131230733;
            
            // aapt resource value: 0x7f08000e
            public const int PopupAnimation1 = 2131230734;
            
            // aapt resource value: 0x7f08000f
            public const int TranslatePop = 2131230735;
            
            // aapt resource value: 0x7f080010
            public const int exitanim = 2131230736;
            
            // aapt resource value: 0x7f080011
            public const int mixedAnimation = 2131230737;
            
            // aapt resource value: 0x7f080012
            public const int popupWindowAnimation = 2131230738;
            
            // aapt resource value: 0x7f080013
            public const int windowstyle = 2131230739;
            
            // aapt resource value: 0x7f080014
            public const int AnimP = 2131230740;
            
            // aapt resource value: 0x7f080015
            public const int DialogAnimation = 2131230741;
            
            // aapt resource value: 0x7f080016
            public const int popupAnimMe = 2131230742;
            
            // aapt resource value: 0x7f080017
            public const int popup_animation_fade = 2131230743;
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
    }
}
#pragma warning restore 1591
