namespace Mobile.Droid.miriNex
{
    /// <summary>Wrapper for Android resource IDs.</summary>
    public partial class Resource
    {
        public partial class Drawable
        {
            // aapt resource value: 0x7f070009
            public const int abc_ab_share_pack_mtrl_alpha = 2131165193;

            // aapt resource value: 0x7f07000a
            public const int abc_action_bar_item_background_material = 2131165194;

            // aapt resource value: 0x7f07000b
            public const int abc_btn_borderless_material = 2131165195;

            // aapt resource value: 0x7f07000c
            public const int abc_btn_check_material = 2131165196;

            // aapt resource value: 0x7f07000d
            public const int abc_btn_check_material_anim = 2131165197;

            // aapt resource value: 0x7f07000e
            public const int abc_btn_check_to_on_mtrl_000 = 2131165198;

            // aapt resource value: 0x7f07000f
            public const int abc_btn_check_to_on_mtrl_015 = 2131165199;

            // aapt resource value: 0x7f070010
            public const int abc_btn_colored_material = 2131165200;

            // aapt resource value: 0x7f070011
            public const int abc_btn_default_mtrl_shape = 2131165201;

            // aapt resource value: 0x7f070012
            public const int abc_btn_radio_material = 2131165202;

            // aapt resource value: 0x7f070013
            public const int abc_btn_radio_material_anim = 2131165203;

            // aapt resource value: 0x7f070014
            public const int abc_btn_radio_to_on_mtrl_000 = 2131165204;

            // aapt resource value: 0x7f070015
            public const int abc_btn_radio_to_on_mtrl_015 = 2131165205;

            // aapt resource value: 0x7f070016
            public const int abc_btn_switch_to_on_mtrl_00001 = 2131165206;

            // aapt resource value: 0x7f070017
            public const int abc_btn_switch_to_on_mtrl_00012 = 2131165207;

            // aapt resource value: 0x7f070018
            public const int abc_cab_background_internal_bg = 2131165208;

            // aapt resource value: 0x7f070019
            public const int abc_cab_background_top_material = 2131165209;

            // aapt resource value: 0x7f07001a
            public const int abc_cab_background_top_mtrl_alpha = 2131165210;

            // aapt resource value: 0x7f07001b
            public const int abc_control_background_material = 2131165211;

            // aapt resource value: 0x7f07001c
            public const int abc_dialog_material_background = 2131165212;

            // aapt resource value: 0x7f07001d
            public const int abc_edit_text_material = 2131165213;

            // aapt resource value: 0x7f07001e
            public const int abc_ic_ab_back_material = 2131165214;

            // aapt resource value: 0x7f07001f
            public const int abc_ic_arrow_drop_right_black_24dp = 2131165215;

            // aapt resource value: 0x7f070020
            public const int abc_ic_clear_material = 2131165216;

            // aapt resource value: 0x7f070021
            public const int abc_ic_commit_search_api_mtrl_alpha = 2131165217;

            // aapt resource value: 0x7f070022
            public const int abc_ic_go_search_api_material = 2131165218;

            // aapt resource value: 0x7f070023
            public const int abc_ic_menu_copy_mtrl_am_alpha = 2131165219;

            // aapt resource value: 0x7f070024
            public const int abc_ic_menu_cut_mtrl_alpha = 2131165220;

            // aapt resource value: 0x7f070025
            public const int abc_ic_menu_overflow_material = 2131165221;

            // aapt resource value: 0x7f070026
            public const int abc_ic_menu_paste_mtrl_am_alpha = 2131165222;

            // aapt resource value: 0x7f070027
            public const int abc_ic_menu_selectall_mtrl_alpha = 2131165223;

            // aapt resource value: 0x7f070028
            public const int abc_ic_menu_share_mtrl_alpha = 2131165224;

            // aapt resource value: 0x7f070029
            public const int abc_ic_search_api_material = 2131165225;

            // aapt resource value: 0x7f07002a
            public const int abc_ic_star_black_16dp = 2131165226;

            // aapt resource value: 0x7f07002b
            public const int abc_ic_star_black_36dp = 2131165227;

            // aapt resource value: 0x7f07002c
            public const int abc_ic_star_black_48dp = 2131165228;

            // aapt resource value: 0x7f07002d
            public const int abc_ic_star_half_black_16dp = 2131165229;

            // aapt resource value: 0x7f07002e
            public const int abc_ic_star_half_black_36dp = 2131165230;

            // aapt resource value: 0x7f07002f
            public const int abc_ic_star_half_black_48dp = 2131165231;

            // aapt resource value: 0x7f070030
            public const int abc_ic_voice_search_api_material = 2131165232;

            // aapt resource value: 0x7f070031
            public const int abc_item_background_holo_dark = 2131165233;

            // aapt resource value: 0x7f070032
            public const int abc_item_background_holo_light = 2131165234;

            // aapt resource value: 0x7f070033
            public const int abc_list_divider_material = 2131165235;

            // aapt resource value: 0x7f070034
            public const int abc_list_divider_mtrl_alpha = 2131165236;

            // aapt resource value: 0x7f070035
            public const int abc_list_focused_holo = 2131165237;

            // aapt resource value: 0x7f070036
            public const int abc_list_longpressed_holo = 2131165238;

            // aapt resource value: 0x7f070037
            public const int abc_list_pressed_holo_dark = 2131165239;

            // aapt resource value: 0x7f070038
            public const int abc_list_pressed_holo_light = 2131165240;

            // aapt resource value: 0x7f070039
            public const int abc_list_selector_background_transition_holo_dark = 2131165241;

            // aapt resource value: 0x7f07003a
            public const int abc_list_selector_background_transition_holo_light = 2131165242;

            // aapt resource value: 0x7f07003b
            public const int abc_list_selector_disabled_holo_dark = 2131165243;

            // aapt resource value: 0x7f07003c
            public const int abc_list_selector_disabled_holo_light = 2131165244;

            // aapt resource value: 0x7f07003d
            public const int abc_list_selector_holo_dark = 2131165245;

            // aapt resource value: 0x7f07003e
            public const int abc_list_selector_holo_light = 2131165246;

            // aapt resource value: 0x7f07003f
            public const int abc_menu_hardkey_panel_mtrl_mult = 2131165247;

            // aapt resource value: 0x7f070040
            public const int abc_popup_background_mtrl_mult = 2131165248;

            // aapt resource value: 0x7f070041
            public const int abc_ratingbar_indicator_material = 2131165249;

            // aapt resource value: 0x7f070042
            public const int abc_ratingbar_material = 2131165250;

            // aapt resource value: 0x7f070043
            public const int abc_ratingbar_small_material = 2131165251;

            // aapt resource value: 0x7f070044
            public const int abc_scrubber_control_off_mtrl_alpha = 2131165252;

            // aapt resource value: 0x7f070045
            public const int abc_scrubber_control_to_pressed_mtrl_000 = 2131165253;

            // aapt resource value: 0x7f070046
            public const int abc_scrubber_control_to_pressed_mtrl_005 = 2131165254;

            // aapt resource value: 0x7f070047
            public const int abc_scrubber_primary_mtrl_alpha = 2131165255;

            // aapt resource value: 0x7f070048
            public const int abc_scrubber_track_mtrl_alpha = 2131165256;

            // aapt resource value: 0x7f070049
            public const int abc_seekbar_thumb_material = 2131165257;

            // aapt resource value: 0x7f07004a
            public const int abc_seekbar_tick_mark_material = 2131165258;

            // aapt resource value: 0x7f07004b
            public const int abc_seekbar_track_material = 2131165259;

            // aapt resource value: 0x7f07004c
            public const int abc_spinner_mtrl_am_alpha = 2131165260;

            // aapt resource value: 0x7f07004d
            public const int abc_spinner_textfield_background_material = 2131165261;

            // aapt resource value: 0x7f07004e
            public const int abc_switch_thumb_material = 2131165262;

            // aapt resource value: 0x7f07004f
            public const int abc_switch_track_mtrl_alpha = 2131165263;

            // aapt resource value: 0x7f070050
            public const int abc_tab_indicator_material = 2131165264;

            // aapt resource value: 0x7f070051
            public const int abc_tab_indicator_mtrl_alpha = 2131165265;

            // aapt resource value: 0x7f070059
            public const int abc_textfield_activated_mtrl_alpha = 2131165273;

            // aapt resource value: 0x7f07005a
            public const int abc_textfield_default_mtrl_alpha = 2131165274;

            // aapt resource value: 0x7f07005b
            public const int abc_textfield_search_activated_mtrl_alpha = 2131165275;

            // aapt resource value: 0x7f07005c
            public const int abc_textfield_search_default_mtrl_alpha = 2131165276;

            // aapt resource value: 0x7f07005d
            public const int abc_textfield_search_material = 2131165277;

            // aapt resource value: 0x7f070052
            public const int abc_text_cursor_material = 2131165266;

            // aapt resource value: 0x7f070053
            public const int abc_text_select_handle_left_mtrl_dark = 2131165267;

            // aapt resource value: 0x7f070054
            public const int abc_text_select_handle_left_mtrl_light = 2131165268;

            // aapt resource value: 0x7f070055
            public const int abc_text_select_handle_middle_mtrl_dark = 2131165269;

            // aapt resource value: 0x7f070056
            public const int abc_text_select_handle_middle_mtrl_light = 2131165270;

            // aapt resource value: 0x7f070057
            public const int abc_text_select_handle_right_mtrl_dark = 2131165271;

            // aapt resource value: 0x7f070058
            public const int abc_text_select_handle_right_mtrl_light = 2131165272;

            // aapt resource value: 0x7f07005e
            public const int abc_vector_test = 2131165278;

            // aapt resource value: 0x7f07005f
            public const int activity_splash = 2131165279;

            // aapt resource value: 0x7f070060
            public const int activity_splash_solsato = 2131165280;

            // aapt resource value: 0x7f070061
            public const int arrow_check_box = 2131165281;

            // aapt resource value: 0x7f070062
            public const int avd_hide_password = 2131165282;

            // aapt resource value: 0x7f070063
            public const int avd_show_password = 2131165283;

            // aapt resource value: 0x7f070064
            public const int background_protection_badge = 2131165284;

            // aapt resource value: 0x7f070065
            public const int background_with_round_top_corners_dark = 2131165285;

            // aapt resource value: 0x7f070066
            public const int background_with_round_top_corners_light = 2131165286;

            // aapt resource value: 0x7f070067
            public const int balanceline_background = 2131165287;

            // aapt resource value: 0x7f070068
            public const int bbsp_updated_border = 2131165288;

            // aapt resource value: 0x7f070069
            public const int blotter_account_created_demo = 2131165289;

            // aapt resource value: 0x7f07006a
            public const int blotter_account_created_demo_icon = 2131165290;

            // aapt resource value: 0x7f07006b
            public const int blotter_account_created_live = 2131165291;

            // aapt resource value: 0x7f07006c
            public const int blotter_account_created_live_icon = 2131165292;

            // aapt resource value: 0x7f07006d
            public const int blotter_autochartist_event = 2131165293;

            // aapt resource value: 0x7f07006e
            public const int blotter_blue_account_background = 2131165294;

            // aapt resource value: 0x7f07006f
            public const int blotter_button_blue_rounded_background = 2131165295;

            // aapt resource value: 0x7f070070
            public const int blotter_copy_blue = 2131165296;

            // aapt resource value: 0x7f070071
            public const int blotter_copy_chart_background = 2131165297;

            // aapt resource value: 0x7f070072
            public const int blotter_copy_green = 2131165298;

            // aapt resource value: 0x7f070073
            public const int blotter_ctid_login_event = 2131165299;

            // aapt resource value: 0x7f070074
            public const int blotter_economic_calendar_event = 2131165300;

            // aapt resource value: 0x7f070075
            public const int blotter_footer_background_shape = 2131165301;

            // aapt resource value: 0x7f070076
            public const int blotter_fx_street_logo = 2131165302;

            // aapt resource value: 0x7f070077
            public const int blotter_green_account_background = 2131165303;

            // aapt resource value: 0x7f070078
            public const int blotter_position_closed_demo = 2131165304;

            // aapt resource value: 0x7f070079
            public const int blotter_position_closed_live = 2131165305;

            // aapt resource value: 0x7f07007a
            public const int blotter_position_modified_demo = 2131165306;

            // aapt resource value: 0x7f07007b
            public const int blotter_position_modified_live = 2131165307;

            // aapt resource value: 0x7f07007c
            public const int blotter_roi_chart_text_background = 2131165308;

            // aapt resource value: 0x7f07007d
            public const int blotter_stopwatch_blue = 2131165309;

            // aapt resource value: 0x7f07007e
            public const int blotter_stopwatch_green = 2131165310;

            // aapt resource value: 0x7f07007f
            public const int blotter_stopwatch_red = 2131165311;

            // aapt resource value: 0x7f070080
            public const int blotter_target_event = 2131165312;

            // aapt resource value: 0x7f070081
            public const int blotter_watch_and_money_blue = 2131165313;

            // aapt resource value: 0x7f070082
            public const int blotter_watch_and_money_green = 2131165314;

            // aapt resource value: 0x7f070083
            public const int blue_circle = 2131165315;

            // aapt resource value: 0x7f070084
            public const int border_gray = 2131165316;

            // aapt resource value: 0x7f070085
            public const int border_white = 2131165317;

            // aapt resource value: 0x7f070086
            public const int broker_logo_rounded_background = 2131165318;

            // aapt resource value: 0x7f070087
            public const int btn_checkbox_checked_mtrl = 2131165319;

            // aapt resource value: 0x7f070088
            public const int btn_checkbox_checked_to_unchecked_mtrl_animation = 2131165320;

            // aapt resource value: 0x7f070089
            public const int btn_checkbox_unchecked_mtrl = 2131165321;

            // aapt resource value: 0x7f07008a
            public const int btn_checkbox_unchecked_to_checked_mtrl_animation = 2131165322;

            // aapt resource value: 0x7f07008b
            public const int btn_radio_off_mtrl = 2131165323;

            // aapt resource value: 0x7f07008c
            public const int btn_radio_off_to_on_mtrl_animation = 2131165324;

            // aapt resource value: 0x7f07008d
            public const int btn_radio_on_mtrl = 2131165325;

            // aapt resource value: 0x7f07008e
            public const int btn_radio_on_to_off_mtrl_animation = 2131165326;

            // aapt resource value: 0x7f0700ae
            public const int buttons_trade_quicktrade_background = 2131165358;

            // aapt resource value: 0x7f07008f
            public const int button_black_border = 2131165327;

            // aapt resource value: 0x7f07009e
            public const int button_borderless_blue_background = 2131165342;

            // aapt resource value: 0x7f07009f
            public const int button_borderless_green_background = 2131165343;

            // aapt resource value: 0x7f0700a0
            public const int button_borderless_lightgray_background = 2131165344;

            // aapt resource value: 0x7f0700a1
            public const int button_borderless_negative_background = 2131165345;

            // aapt resource value: 0x7f070090
            public const int button_border_disabled = 2131165328;

            // aapt resource value: 0x7f070091
            public const int button_border_disabled_normal = 2131165329;

            // aapt resource value: 0x7f070092
            public const int button_border_green = 2131165330;

            // aapt resource value: 0x7f070093
            public const int button_border_green_focused = 2131165331;

            // aapt resource value: 0x7f070094
            public const int button_border_green_normal = 2131165332;

            // aapt resource value: 0x7f070095
            public const int button_border_green_pressed = 2131165333;

            // aapt resource value: 0x7f070096
            public const int button_border_orange = 2131165334;

            // aapt resource value: 0x7f070097
            public const int button_border_orange_focused = 2131165335;

            // aapt resource value: 0x7f070098
            public const int button_border_orange_normal = 2131165336;

            // aapt resource value: 0x7f070099
            public const int button_border_orange_pressed = 2131165337;

            // aapt resource value: 0x7f07009a
            public const int button_border_same = 2131165338;

            // aapt resource value: 0x7f07009b
            public const int button_border_same_focused = 2131165339;

            // aapt resource value: 0x7f07009c
            public const int button_border_same_normal = 2131165340;

            // aapt resource value: 0x7f07009d
            public const int button_border_same_pressed = 2131165341;

            // aapt resource value: 0x7f0700a2
            public const int button_disabled_background = 2131165346;

            // aapt resource value: 0x7f0700a3
            public const int button_green_background = 2131165347;

            // aapt resource value: 0x7f0700a4
            public const int button_orange_background = 2131165348;

            // aapt resource value: 0x7f0700a5
            public const int button_semi_transparent_border_green = 2131165349;

            // aapt resource value: 0x7f0700a6
            public const int button_semi_transparent_border_green_focused = 2131165350;

            // aapt resource value: 0x7f0700a7
            public const int button_semi_transparent_border_green_normal = 2131165351;

            // aapt resource value: 0x7f0700a8
            public const int button_semi_transparent_border_green_pressed = 2131165352;

            // aapt resource value: 0x7f0700a9
            public const int button_semi_transparent_border_orange = 2131165353;

            // aapt resource value: 0x7f0700aa
            public const int button_semi_transparent_border_orange_focused = 2131165354;

            // aapt resource value: 0x7f0700ab
            public const int button_semi_transparent_border_orange_normal = 2131165355;

            // aapt resource value: 0x7f0700ac
            public const int button_semi_transparent_border_orange_pressed = 2131165356;

            // aapt resource value: 0x7f0700ad
            public const int button_text_color_inverted_selector = 2131165357;

            // aapt resource value: 0x7f0700af
            public const int buy_total_deal_card_background = 2131165359;

            // aapt resource value: 0x7f0700b0
            public const int cert_fx_week = 2131165360;

            // aapt resource value: 0x7f0700b1
            public const int cert_isae = 2131165361;

            // aapt resource value: 0x7f0700b2
            public const int cert_iso = 2131165362;

            // aapt resource value: 0x7f0700b3
            public const int chart_selectable_item_on_tools_panel_background_dark = 2131165363;

            // aapt resource value: 0x7f0700b4
            public const int chart_selectable_item_on_tools_panel_background_light = 2131165364;

            // aapt resource value: 0x7f0700b5
            public const int chart_tools_panel_separator_gradient_dark_theme = 2131165365;

            // aapt resource value: 0x7f0700b6
            public const int chart_tools_panel_separator_gradient_light_theme = 2131165366;

            // aapt resource value: 0x7f0700b7
            public const int chat_progress_bar_white_rind = 2131165367;

            // aapt resource value: 0x7f0700b8
            public const int check_mark_green = 2131165368;

            // aapt resource value: 0x7f0700b9
            public const int check_mark_in_circle_blue = 2131165369;

            // aapt resource value: 0x7f0700ba
            public const int check_mark_in_circle_green = 2131165370;

            // aapt resource value: 0x7f0700bb
            public const int circle = 2131165371;

            // aapt resource value: 0x7f0700bc
            public const int closing_deal_chart_timeframe_border = 2131165372;

            // aapt resource value: 0x7f0700c6
            public const int common_full_open_on_phone = 2131165382;

            // aapt resource value: 0x7f0700c7
            public const int common_google_signin_btn_icon_dark = 2131165383;

            // aapt resource value: 0x7f0700c8
            public const int common_google_signin_btn_icon_dark_focused = 2131165384;

            // aapt resource value: 0x7f0700c9
            public const int common_google_signin_btn_icon_dark_normal = 2131165385;

            // aapt resource value: 0x7f0700ca
            public const int common_google_signin_btn_icon_dark_normal_background = 2131165386;

            // aapt resource value: 0x7f0700cb
            public const int common_google_signin_btn_icon_disabled = 2131165387;

            // aapt resource value: 0x7f0700cc
            public const int common_google_signin_btn_icon_light = 2131165388;

            // aapt resource value: 0x7f0700cd
            public const int common_google_signin_btn_icon_light_focused = 2131165389;

            // aapt resource value: 0x7f0700ce
            public const int common_google_signin_btn_icon_light_normal = 2131165390;

            // aapt resource value: 0x7f0700cf
            public const int common_google_signin_btn_icon_light_normal_background = 2131165391;

            // aapt resource value: 0x7f0700d0
            public const int common_google_signin_btn_text_dark = 2131165392;

            // aapt resource value: 0x7f0700d1
            public const int common_google_signin_btn_text_dark_focused = 2131165393;

            // aapt resource value: 0x7f0700d2
            public const int common_google_signin_btn_text_dark_normal = 2131165394;

            // aapt resource value: 0x7f0700d3
            public const int common_google_signin_btn_text_dark_normal_background = 2131165395;

            // aapt resource value: 0x7f0700d4
            public const int common_google_signin_btn_text_disabled = 2131165396;

            // aapt resource value: 0x7f0700d5
            public const int common_google_signin_btn_text_light = 2131165397;

            // aapt resource value: 0x7f0700d6
            public const int common_google_signin_btn_text_light_focused = 2131165398;

            // aapt resource value: 0x7f0700d7
            public const int common_google_signin_btn_text_light_normal = 2131165399;

            // aapt resource value: 0x7f0700d8
            public const int common_google_signin_btn_text_light_normal_background = 2131165400;

            // aapt resource value: 0x7f0700bd
            public const int com_facebook_auth_dialog_background = 2131165373;

            // aapt resource value: 0x7f0700be
            public const int com_facebook_auth_dialog_cancel_background = 2131165374;

            // aapt resource value: 0x7f0700bf
            public const int com_facebook_auth_dialog_header_background = 2131165375;

            // aapt resource value: 0x7f0700c0
            public const int com_facebook_button_background = 2131165376;

            // aapt resource value: 0x7f0700c1
            public const int com_facebook_button_icon = 2131165377;

            // aapt resource value: 0x7f0700c2
            public const int com_facebook_button_like_background = 2131165378;

            // aapt resource value: 0x7f0700c3
            public const int com_facebook_button_like_icon_selected = 2131165379;

            // aapt resource value: 0x7f0700c4
            public const int com_facebook_close = 2131165380;

            // aapt resource value: 0x7f0700c5
            public const int com_facebook_favicon_blue = 2131165381;

            // aapt resource value: 0x7f0700d9
            public const int control_background_40dp_material = 2131165401;

            // aapt resource value: 0x7f0700da
            public const int copy_chart_background = 2131165402;

            // aapt resource value: 0x7f0700db
            public const int copy_demo_account_sign = 2131165403;

            // aapt resource value: 0x7f0700dc
            public const int copy_dropdown_background_color = 2131165404;

            // aapt resource value: 0x7f0700dd
            public const int copy_live_account_sign = 2131165405;

            // aapt resource value: 0x7f0700de
            public const int copy_strategies_page_header = 2131165406;

            // aapt resource value: 0x7f0700df
            public const int curved_progress_bar = 2131165407;

            // aapt resource value: 0x7f0700e0
            public const int custom_tab = 2131165408;

            // aapt resource value: 0x7f0700e1
            public const int custom_tab_badge_style_selector = 2131165409;

            // aapt resource value: 0x7f0700e2
            public const int custom_tab_text_color_selector = 2131165410;

            // aapt resource value: 0x7f0700e3
            public const int deal_details_info_card_icon = 2131165411;

            // aapt resource value: 0x7f0700e4
            public const int deal_details_price_card_icon = 2131165412;

            // aapt resource value: 0x7f0700e5
            public const int deal_details_quantity_icon = 2131165413;

            // aapt resource value: 0x7f0700e6
            public const int deal_details_results_and_fees_card_icon = 2131165414;

            // aapt resource value: 0x7f0700e7
            public const int deal_details_symbol_card_icon = 2131165415;

            // aapt resource value: 0x7f0700e8
            public const int deal_details_time_card_icon = 2131165416;

            // aapt resource value: 0x7f0700e9
            public const int deal_details_volume_card_icon = 2131165417;

            // aapt resource value: 0x7f0700ea
            public const int demo_textview_border = 2131165418;

            // aapt resource value: 0x7f0700eb
            public const int demo_toggle_button_selector = 2131165419;

            // aapt resource value: 0x7f0700ec
            public const int design_bottom_navigation_item_background = 2131165420;

            // aapt resource value: 0x7f0700ed
            public const int design_fab_background = 2131165421;

            // aapt resource value: 0x7f0700ee
            public const int design_ic_visibility = 2131165422;

            // aapt resource value: 0x7f0700ef
            public const int design_ic_visibility_off = 2131165423;

            // aapt resource value: 0x7f0700f0
            public const int design_password_eye = 2131165424;

            // aapt resource value: 0x7f0700f1
            public const int design_snackbar_background = 2131165425;

            // aapt resource value: 0x7f0700f2
            public const int dialog_full_holo_light = 2131165426;

            // aapt resource value: 0x7f0700f3
            public const int dotted_line = 2131165427;

            // aapt resource value: 0x7f0700f4
            public const int drawer_item_text_color = 2131165428;

            // aapt resource value: 0x7f0700f5
            public const int drawing_color_settings_background = 2131165429;

            // aapt resource value: 0x7f0700f6
            public const int dropdown_background_color = 2131165430;

            // aapt resource value: 0x7f0700f7
            public const int edit_text_background = 2131165431;

            // aapt resource value: 0x7f0700f8
            public const int edit_text_background_disabled = 2131165432;

            // aapt resource value: 0x7f0700f9
            public const int edit_text_background_without_disabled_state = 2131165433;

            // aapt resource value: 0x7f0700fa
            public const int edit_text_color = 2131165434;

            // aapt resource value: 0x7f0700fb
            public const int error_circle = 2131165435;

            // aapt resource value: 0x7f0700fc
            public const int facebook = 2131165436;

            // aapt resource value: 0x7f0700fd
            public const int fullscreen_24px = 2131165437;

            // aapt resource value: 0x7f0700fe
            public const int google = 2131165438;

            // aapt resource value: 0x7f0700ff
            public const int googleg_disabled_color_18 = 2131165439;

            // aapt resource value: 0x7f070100
            public const int googleg_standard_color_18 = 2131165440;

            // aapt resource value: 0x7f070101
            public const int gray_circle = 2131165441;

            // aapt resource value: 0x7f070102
            public const int gray_circle_24dp = 2131165442;

            // aapt resource value: 0x7f070103
            public const int green_circle = 2131165443;

            // aapt resource value: 0x7f070104
            public const int half_opacity_border_rounded = 2131165444;

            // aapt resource value: 0x7f070105
            public const int ic_account_balance_wallet = 2131165445;

            // aapt resource value: 0x7f070106
            public const int ic_account_options_white_34dp = 2131165446;

            // aapt resource value: 0x7f070107
            public const int ic_active_sessions = 2131165447;

            // aapt resource value: 0x7f070108
            public const int ic_add_a_photo_black_24dp = 2131165448;

            // aapt resource value: 0x7f070109
            public const int ic_add_black_24dp = 2131165449;

            // aapt resource value: 0x7f07010a
            public const int ic_add_circle_black_24dp = 2131165450;

            // aapt resource value: 0x7f07010b
            public const int ic_add_from_gallery = 2131165451;

            // aapt resource value: 0x7f07010c
            public const int ic_add_funds = 2131165452;

            // aapt resource value: 0x7f07010d
            public const int ic_add_photo = 2131165453;

            // aapt resource value: 0x7f07010e
            public const int ic_add_white_18dp = 2131165454;

            // aapt resource value: 0x7f07010f
            public const int ic_add_white_24dp = 2131165455;

            // aapt resource value: 0x7f070110
            public const int ic_agg_white_24dp = 2131165456;

            // aapt resource value: 0x7f070111
            public const int ic_arrow_buy = 2131165457;

            // aapt resource value: 0x7f070112
            public const int ic_arrow_buy_limit = 2131165458;

            // aapt resource value: 0x7f070113
            public const int ic_arrow_buy_stop = 2131165459;

            // aapt resource value: 0x7f070114
            public const int ic_arrow_buy_stop_limit = 2131165460;

            // aapt resource value: 0x7f070115
            public const int ic_arrow_downward_in_circle = 2131165461;

            // aapt resource value: 0x7f070116
            public const int ic_arrow_drop_down_24px = 2131165462;

            // aapt resource value: 0x7f070117
            public const int ic_arrow_drop_down_black_24dp = 2131165463;

            // aapt resource value: 0x7f070118
            public const int ic_arrow_fall = 2131165464;

            // aapt resource value: 0x7f070119
            public const int ic_arrow_ribbon = 2131165465;

            // aapt resource value: 0x7f07011a
            public const int ic_arrow_right_24px = 2131165466;

            // aapt resource value: 0x7f07011b
            public const int ic_arrow_rise = 2131165467;

            // aapt resource value: 0x7f07011c
            public const int ic_arrow_sell = 2131165468;

            // aapt resource value: 0x7f07011d
            public const int ic_arrow_sell_limit = 2131165469;

            // aapt resource value: 0x7f07011e
            public const int ic_arrow_sell_stop = 2131165470;

            // aapt resource value: 0x7f07011f
            public const int ic_arrow_sell_stop_limit = 2131165471;

            // aapt resource value: 0x7f070120
            public const int ic_arrow_upward = 2131165472;

            // aapt resource value: 0x7f070121
            public const int ic_assignment_black_24dp = 2131165473;

            // aapt resource value: 0x7f070122
            public const int ic_assignment_white_24dp = 2131165474;

            // aapt resource value: 0x7f070123
            public const int ic_autochartist_down = 2131165475;

            // aapt resource value: 0x7f070124
            public const int ic_autochartist_up = 2131165476;

            // aapt resource value: 0x7f070125
            public const int ic_baseline_attachment_24px = 2131165477;

            // aapt resource value: 0x7f070126
            public const int ic_baseline_chevron_left_24px = 2131165478;

            // aapt resource value: 0x7f070127
            public const int ic_baseline_chevron_right_24px = 2131165479;

            // aapt resource value: 0x7f070128
            public const int ic_baseline_help_outline_24 = 2131165480;

            // aapt resource value: 0x7f070129
            public const int ic_become_provider = 2131165481;

            // aapt resource value: 0x7f07012a
            public const int ic_blotter_account_24 = 2131165482;

            // aapt resource value: 0x7f07012b
            public const int ic_bottom_menu_blotter = 2131165483;

            // aapt resource value: 0x7f07012c
            public const int ic_bottom_menu_chat = 2131165484;

            // aapt resource value: 0x7f07012d
            public const int ic_bottom_menu_chat_circle = 2131165485;

            // aapt resource value: 0x7f07012e
            public const int ic_bottom_menu_copy = 2131165486;

            // aapt resource value: 0x7f07012f
            public const int ic_bottom_menu_trade = 2131165487;

            // aapt resource value: 0x7f07013d
            public const int ic_charts_black = 2131165501;

            // aapt resource value: 0x7f070130
            public const int ic_chart_drawing_arrow_line = 2131165488;

            // aapt resource value: 0x7f070131
            public const int ic_chart_drawing_equidistant_price_channel = 2131165489;

            // aapt resource value: 0x7f070132
            public const int ic_chart_drawing_fibonacci_retracement = 2131165490;

            // aapt resource value: 0x7f070133
            public const int ic_chart_drawing_horizontal_line = 2131165491;

            // aapt resource value: 0x7f070134
            public const int ic_chart_drawing_ray = 2131165492;

            // aapt resource value: 0x7f070135
            public const int ic_chart_drawing_rectangle = 2131165493;

            // aapt resource value: 0x7f070136
            public const int ic_chart_drawing_trend_line = 2131165494;

            // aapt resource value: 0x7f070137
            public const int ic_chart_drawing_triangle = 2131165495;

            // aapt resource value: 0x7f070138
            public const int ic_chart_drawing_vertical_line = 2131165496;

            // aapt resource value: 0x7f070139
            public const int ic_chart_exit_fullscreen_dark = 2131165497;

            // aapt resource value: 0x7f07013a
            public const int ic_chart_exit_fullscreen_light = 2131165498;

            // aapt resource value: 0x7f07013b
            public const int ic_chart_more_button = 2131165499;

            // aapt resource value: 0x7f07013c
            public const int ic_chart_tutorial_confirmation = 2131165500;

            // aapt resource value: 0x7f07013f
            public const int ic_check_white_18dp = 2131165503;

            // aapt resource value: 0x7f070140
            public const int ic_check_white_24dp = 2131165504;

            // aapt resource value: 0x7f07013e
            public const int ic_chat_black_24dp = 2131165502;

            // aapt resource value: 0x7f070141
            public const int ic_checkbox_checked = 2131165505;

            // aapt resource value: 0x7f070142
            public const int ic_checkbox_indeterminate = 2131165506;

            // aapt resource value: 0x7f070143
            public const int ic_checkbox_unchecked = 2131165507;

            // aapt resource value: 0x7f070144
            public const int ic_close_black_24dp = 2131165508;

            // aapt resource value: 0x7f070145
            public const int ic_copy = 2131165509;

            // aapt resource value: 0x7f070146
            public const int ic_copy_share = 2131165510;

            // aapt resource value: 0x7f070147
            public const int ic_copy_share_white = 2131165511;

            // aapt resource value: 0x7f070148
            public const int ic_copy_white = 2131165512;

            // aapt resource value: 0x7f070149
            public const int ic_create_alert_black_24dp = 2131165513;

            // aapt resource value: 0x7f07014a
            public const int ic_credentials = 2131165514;

            // aapt resource value: 0x7f07014b
            public const int ic_crosshair_black = 2131165515;

            // aapt resource value: 0x7f07014c
            public const int ic_ctrader = 2131165516;

            // aapt resource value: 0x7f07014d
            public const int ic_currency_aud = 2131165517;

            // aapt resource value: 0x7f07014e
            public const int ic_currency_cad = 2131165518;

            // aapt resource value: 0x7f07014f
            public const int ic_currency_chf = 2131165519;

            // aapt resource value: 0x7f070150
            public const int ic_currency_cnh = 2131165520;

            // aapt resource value: 0x7f070151
            public const int ic_currency_czk = 2131165521;

            // aapt resource value: 0x7f070152
            public const int ic_currency_dkk = 2131165522;

            // aapt resource value: 0x7f070153
            public const int ic_currency_eur = 2131165523;

            // aapt resource value: 0x7f070154
            public const int ic_currency_gbp = 2131165524;

            // aapt resource value: 0x7f070155
            public const int ic_currency_hkd = 2131165525;

            // aapt resource value: 0x7f070156
            public const int ic_currency_huf = 2131165526;

            // aapt resource value: 0x7f070157
            public const int ic_currency_jpy = 2131165527;

            // aapt resource value: 0x7f070158
            public const int ic_currency_mxn = 2131165528;

            // aapt resource value: 0x7f070159
            public const int ic_currency_nok = 2131165529;

            // aapt resource value: 0x7f07015a
            public const int ic_currency_nzd = 2131165530;

            // aapt resource value: 0x7f07015b
            public const int ic_currency_pln = 2131165531;

            // aapt resource value: 0x7f07015c
            public const int ic_currency_rub = 2131165532;

            // aapt resource value: 0x7f07015d
            public const int ic_currency_sek = 2131165533;

            // aapt resource value: 0x7f07015e
            public const int ic_currency_sgd = 2131165534;

            // aapt resource value: 0x7f07015f
            public const int ic_currency_thb = 2131165535;

            // aapt resource value: 0x7f070160
            public const int ic_currency_try = 2131165536;

            // aapt resource value: 0x7f070161
            public const int ic_currency_usd = 2131165537;

            // aapt resource value: 0x7f070162
            public const int ic_currency_zar = 2131165538;

            // aapt resource value: 0x7f070163
            public const int ic_date = 2131165539;

            // aapt resource value: 0x7f070164
            public const int ic_deal_buy = 2131165540;

            // aapt resource value: 0x7f070165
            public const int ic_deal_sell = 2131165541;

            // aapt resource value: 0x7f070166
            public const int ic_delete = 2131165542;

            // aapt resource value: 0x7f070167
            public const int ic_delete_black_24dp = 2131165543;

            // aapt resource value: 0x7f070168
            public const int ic_delta = 2131165544;

            // aapt resource value: 0x7f070169
            public const int ic_demo_colored = 2131165545;

            // aapt resource value: 0x7f07016a
            public const int ic_demo_toggle_button_on = 2131165546;

            // aapt resource value: 0x7f07016b
            public const int ic_demo_white = 2131165547;

            // aapt resource value: 0x7f07016c
            public const int ic_deposit_withdrawal = 2131165548;

            // aapt resource value: 0x7f07016d
            public const int ic_deposit_withdrawal_gray = 2131165549;

            // aapt resource value: 0x7f07016e
            public const int ic_document_failed_large = 2131165550;

            // aapt resource value: 0x7f07016f
            public const int ic_document_large = 2131165551;

            // aapt resource value: 0x7f070170
            public const int ic_drag_and_drop = 2131165552;

            // aapt resource value: 0x7f070187
            public const int ic_drawings = 2131165575;

            // aapt resource value: 0x7f07017c
            public const int ic_drawing_coordinates = 2131165564;

            // aapt resource value: 0x7f070171
            public const int ic_drawing_coordinate_1 = 2131165553;

            // aapt resource value: 0x7f070172
            public const int ic_drawing_coordinate_2 = 2131165554;

            // aapt resource value: 0x7f070173
            public const int ic_drawing_coordinate_3 = 2131165555;

            // aapt resource value: 0x7f070174
            public const int ic_drawing_coordinate_a = 2131165556;

            // aapt resource value: 0x7f070175
            public const int ic_drawing_coordinate_b = 2131165557;

            // aapt resource value: 0x7f070176
            public const int ic_drawing_coordinate_horizontal_line = 2131165558;

            // aapt resource value: 0x7f070177
            public const int ic_drawing_coordinate_rectangle_bottom_left = 2131165559;

            // aapt resource value: 0x7f070178
            public const int ic_drawing_coordinate_rectangle_bottom_right = 2131165560;

            // aapt resource value: 0x7f070179
            public const int ic_drawing_coordinate_rectangle_top_left = 2131165561;

            // aapt resource value: 0x7f07017a
            public const int ic_drawing_coordinate_rectangle_top_right = 2131165562;

            // aapt resource value: 0x7f07017b
            public const int ic_drawing_coordinate_vertical_line = 2131165563;

            // aapt resource value: 0x7f07017d
            public const int ic_drawing_opacity_0 = 2131165565;

            // aapt resource value: 0x7f07017e
            public const int ic_drawing_opacity_100 = 2131165566;

            // aapt resource value: 0x7f07017f
            public const int ic_drawing_parameter_angle = 2131165567;

            // aapt resource value: 0x7f070180
            public const int ic_drawing_parameter_color = 2131165568;

            // aapt resource value: 0x7f070181
            public const int ic_drawing_parameter_distance = 2131165569;

            // aapt resource value: 0x7f070182
            public const int ic_drawing_parameter_infinity = 2131165570;

            // aapt resource value: 0x7f070183
            public const int ic_drawing_parameter_line_dash = 2131165571;

            // aapt resource value: 0x7f070184
            public const int ic_drawing_parameter_line_width = 2131165572;

            // aapt resource value: 0x7f070185
            public const int ic_drawing_parameter_opacity = 2131165573;

            // aapt resource value: 0x7f070186
            public const int ic_drawing_parameter_price = 2131165574;

            // aapt resource value: 0x7f070188
            public const int ic_duplicate = 2131165576;

            // aapt resource value: 0x7f070189
            public const int ic_duration = 2131165577;

            // aapt resource value: 0x7f07018a
            public const int ic_edit = 2131165578;

            // aapt resource value: 0x7f07018b
            public const int ic_edit_black_24dp = 2131165579;

            // aapt resource value: 0x7f07018c
            public const int ic_edit_disabled = 2131165580;

            // aapt resource value: 0x7f07018d
            public const int ic_edit_material_24dp = 2131165581;

            // aapt resource value: 0x7f07018e
            public const int ic_edit_selector = 2131165582;

            // aapt resource value: 0x7f07018f
            public const int ic_email = 2131165583;

            // aapt resource value: 0x7f070190
            public const int ic_error_24dp = 2131165584;

            // aapt resource value: 0x7f070191
            public const int ic_facebook = 2131165585;

            // aapt resource value: 0x7f070192
            public const int ic_favorites_star_off_large = 2131165586;

            // aapt resource value: 0x7f070193
            public const int ic_favorites_star_on_large = 2131165587;

            // aapt resource value: 0x7f070194
            public const int ic_fees = 2131165588;

            // aapt resource value: 0x7f070195
            public const int ic_file = 2131165589;

            // aapt resource value: 0x7f070196
            public const int ic_filter_active_list_primary_dark = 2131165590;

            // aapt resource value: 0x7f070197
            public const int ic_filter_followers_white = 2131165591;

            // aapt resource value: 0x7f070198
            public const int ic_filter_list_primary_dark = 2131165592;

            // aapt resource value: 0x7f070199
            public const int ic_filter_list_white = 2131165593;

            // aapt resource value: 0x7f07019a
            public const int ic_filter_time = 2131165594;

            // aapt resource value: 0x7f07019b
            public const int ic_flag_ad = 2131165595;

            // aapt resource value: 0x7f07019c
            public const int ic_flag_ae = 2131165596;

            // aapt resource value: 0x7f07019d
            public const int ic_flag_af = 2131165597;

            // aapt resource value: 0x7f07019e
            public const int ic_flag_ag = 2131165598;

            // aapt resource value: 0x7f07019f
            public const int ic_flag_ai = 2131165599;

            // aapt resource value: 0x7f0701a0
            public const int ic_flag_al = 2131165600;

            // aapt resource value: 0x7f0701a1
            public const int ic_flag_am = 2131165601;

            // aapt resource value: 0x7f0701a2
            public const int ic_flag_ao = 2131165602;

            // aapt resource value: 0x7f0701a3
            public const int ic_flag_aq = 2131165603;

            // aapt resource value: 0x7f0701a4
            public const int ic_flag_ar = 2131165604;

            // aapt resource value: 0x7f0701a5
            public const int ic_flag_as = 2131165605;

            // aapt resource value: 0x7f0701a6
            public const int ic_flag_at = 2131165606;

            // aapt resource value: 0x7f0701a7
            public const int ic_flag_au = 2131165607;

            // aapt resource value: 0x7f0701a8
            public const int ic_flag_aw = 2131165608;

            // aapt resource value: 0x7f0701a9
            public const int ic_flag_ax = 2131165609;

            // aapt resource value: 0x7f0701aa
            public const int ic_flag_az = 2131165610;

            // aapt resource value: 0x7f0701ab
            public const int ic_flag_ba = 2131165611;

            // aapt resource value: 0x7f0701ac
            public const int ic_flag_bb = 2131165612;

            // aapt resource value: 0x7f0701ad
            public const int ic_flag_bd = 2131165613;

            // aapt resource value: 0x7f0701ae
            public const int ic_flag_be = 2131165614;

            // aapt resource value: 0x7f0701af
            public const int ic_flag_bf = 2131165615;

            // aapt resource value: 0x7f0701b0
            public const int ic_flag_bg = 2131165616;

            // aapt resource value: 0x7f0701b1
            public const int ic_flag_bh = 2131165617;

            // aapt resource value: 0x7f0701b2
            public const int ic_flag_bi = 2131165618;

            // aapt resource value: 0x7f0701b3
            public const int ic_flag_bj = 2131165619;

            // aapt resource value: 0x7f0701b4
            public const int ic_flag_bl = 2131165620;

            // aapt resource value: 0x7f0701b5
            public const int ic_flag_bm = 2131165621;

            // aapt resource value: 0x7f0701b6
            public const int ic_flag_bn = 2131165622;

            // aapt resource value: 0x7f0701b7
            public const int ic_flag_bo = 2131165623;

            // aapt resource value: 0x7f0701b8
            public const int ic_flag_bq = 2131165624;

            // aapt resource value: 0x7f0701b9
            public const int ic_flag_br = 2131165625;

            // aapt resource value: 0x7f0701ba
            public const int ic_flag_bs = 2131165626;

            // aapt resource value: 0x7f0701bb
            public const int ic_flag_bt = 2131165627;

            // aapt resource value: 0x7f0701bc
            public const int ic_flag_bv = 2131165628;

            // aapt resource value: 0x7f0701bd
            public const int ic_flag_bw = 2131165629;

            // aapt resource value: 0x7f0701be
            public const int ic_flag_by = 2131165630;

            // aapt resource value: 0x7f0701bf
            public const int ic_flag_bz = 2131165631;

            // aapt resource value: 0x7f0701c0
            public const int ic_flag_ca = 2131165632;

            // aapt resource value: 0x7f0701c1
            public const int ic_flag_cc = 2131165633;

            // aapt resource value: 0x7f0701c2
            public const int ic_flag_cd = 2131165634;

            // aapt resource value: 0x7f0701c3
            public const int ic_flag_cf = 2131165635;

            // aapt resource value: 0x7f0701c4
            public const int ic_flag_cg = 2131165636;

            // aapt resource value: 0x7f0701c5
            public const int ic_flag_ch = 2131165637;

            // aapt resource value: 0x7f0701c6
            public const int ic_flag_ci = 2131165638;

            // aapt resource value: 0x7f0701c7
            public const int ic_flag_ck = 2131165639;

            // aapt resource value: 0x7f0701c8
            public const int ic_flag_cl = 2131165640;

            // aapt resource value: 0x7f0701c9
            public const int ic_flag_cm = 2131165641;

            // aapt resource value: 0x7f0701ca
            public const int ic_flag_cn = 2131165642;

            // aapt resource value: 0x7f0701cb
            public const int ic_flag_co = 2131165643;

            // aapt resource value: 0x7f0701cc
            public const int ic_flag_cr = 2131165644;

            // aapt resource value: 0x7f0701cd
            public const int ic_flag_cu = 2131165645;

            // aapt resource value: 0x7f0701ce
            public const int ic_flag_cv = 2131165646;

            // aapt resource value: 0x7f0701cf
            public const int ic_flag_cw = 2131165647;

            // aapt resource value: 0x7f0701d0
            public const int ic_flag_cx = 2131165648;

            // aapt resource value: 0x7f0701d1
            public const int ic_flag_cy = 2131165649;

            // aapt resource value: 0x7f0701d2
            public const int ic_flag_cz = 2131165650;

            // aapt resource value: 0x7f0701d3
            public const int ic_flag_de = 2131165651;

            // aapt resource value: 0x7f0701d4
            public const int ic_flag_dj = 2131165652;

            // aapt resource value: 0x7f0701d5
            public const int ic_flag_dk = 2131165653;

            // aapt resource value: 0x7f0701d6
            public const int ic_flag_dm = 2131165654;

            // aapt resource value: 0x7f0701d7
            public const int ic_flag_do = 2131165655;

            // aapt resource value: 0x7f0701d8
            public const int ic_flag_dz = 2131165656;

            // aapt resource value: 0x7f0701d9
            public const int ic_flag_ec = 2131165657;

            // aapt resource value: 0x7f0701da
            public const int ic_flag_ee = 2131165658;

            // aapt resource value: 0x7f0701db
            public const int ic_flag_eg = 2131165659;

            // aapt resource value: 0x7f0701dc
            public const int ic_flag_eh = 2131165660;

            // aapt resource value: 0x7f0701dd
            public const int ic_flag_emu = 2131165661;

            // aapt resource value: 0x7f0701de
            public const int ic_flag_er = 2131165662;

            // aapt resource value: 0x7f0701df
            public const int ic_flag_es = 2131165663;

            // aapt resource value: 0x7f0701e0
            public const int ic_flag_et = 2131165664;

            // aapt resource value: 0x7f0701e1
            public const int ic_flag_fi = 2131165665;

            // aapt resource value: 0x7f0701e2
            public const int ic_flag_fj = 2131165666;

            // aapt resource value: 0x7f0701e3
            public const int ic_flag_fk = 2131165667;

            // aapt resource value: 0x7f0701e4
            public const int ic_flag_fm = 2131165668;

            // aapt resource value: 0x7f0701e5
            public const int ic_flag_fo = 2131165669;

            // aapt resource value: 0x7f0701e6
            public const int ic_flag_fr = 2131165670;

            // aapt resource value: 0x7f0701e7
            public const int ic_flag_ga = 2131165671;

            // aapt resource value: 0x7f0701e8
            public const int ic_flag_gb = 2131165672;

            // aapt resource value: 0x7f0701e9
            public const int ic_flag_gd = 2131165673;

            // aapt resource value: 0x7f0701ea
            public const int ic_flag_ge = 2131165674;

            // aapt resource value: 0x7f0701eb
            public const int ic_flag_gf = 2131165675;

            // aapt resource value: 0x7f0701ec
            public const int ic_flag_gg = 2131165676;

            // aapt resource value: 0x7f0701ed
            public const int ic_flag_gh = 2131165677;

            // aapt resource value: 0x7f0701ee
            public const int ic_flag_gi = 2131165678;

            // aapt resource value: 0x7f0701ef
            public const int ic_flag_gl = 2131165679;

            // aapt resource value: 0x7f0701f0
            public const int ic_flag_gm = 2131165680;

            // aapt resource value: 0x7f0701f1
            public const int ic_flag_gn = 2131165681;

            // aapt resource value: 0x7f0701f2
            public const int ic_flag_gp = 2131165682;

            // aapt resource value: 0x7f0701f3
            public const int ic_flag_gq = 2131165683;

            // aapt resource value: 0x7f0701f4
            public const int ic_flag_gr = 2131165684;

            // aapt resource value: 0x7f0701f5
            public const int ic_flag_gs = 2131165685;

            // aapt resource value: 0x7f0701f6
            public const int ic_flag_gt = 2131165686;

            // aapt resource value: 0x7f0701f7
            public const int ic_flag_gu = 2131165687;

            // aapt resource value: 0x7f0701f8
            public const int ic_flag_gw = 2131165688;

            // aapt resource value: 0x7f0701f9
            public const int ic_flag_gy = 2131165689;

            // aapt resource value: 0x7f0701fa
            public const int ic_flag_hk = 2131165690;

            // aapt resource value: 0x7f0701fb
            public const int ic_flag_hm = 2131165691;

            // aapt resource value: 0x7f0701fc
            public const int ic_flag_hn = 2131165692;

            // aapt resource value: 0x7f0701fd
            public const int ic_flag_hr = 2131165693;

            // aapt resource value: 0x7f0701fe
            public const int ic_flag_ht = 2131165694;

            // aapt resource value: 0x7f0701ff
            public const int ic_flag_hu = 2131165695;

            // aapt resource value: 0x7f070200
            public const int ic_flag_id = 2131165696;

            // aapt resource value: 0x7f070201
            public const int ic_flag_ie = 2131165697;

            // aapt resource value: 0x7f070202
            public const int ic_flag_il = 2131165698;

            // aapt resource value: 0x7f070203
            public const int ic_flag_im = 2131165699;

            // aapt resource value: 0x7f070204
            public const int ic_flag_in = 2131165700;

            // aapt resource value: 0x7f070205
            public const int ic_flag_io = 2131165701;

            // aapt resource value: 0x7f070206
            public const int ic_flag_iq = 2131165702;

            // aapt resource value: 0x7f070207
            public const int ic_flag_ir = 2131165703;

            // aapt resource value: 0x7f070208
            public const int ic_flag_is = 2131165704;

            // aapt resource value: 0x7f070209
            public const int ic_flag_it = 2131165705;

            // aapt resource value: 0x7f07020a
            public const int ic_flag_je = 2131165706;

            // aapt resource value: 0x7f07020b
            public const int ic_flag_jm = 2131165707;

            // aapt resource value: 0x7f07020c
            public const int ic_flag_jo = 2131165708;

            // aapt resource value: 0x7f07020d
            public const int ic_flag_jp = 2131165709;

            // aapt resource value: 0x7f07020e
            public const int ic_flag_ke = 2131165710;

            // aapt resource value: 0x7f07020f
            public const int ic_flag_kg = 2131165711;

            // aapt resource value: 0x7f070210
            public const int ic_flag_kh = 2131165712;

            // aapt resource value: 0x7f070211
            public const int ic_flag_ki = 2131165713;

            // aapt resource value: 0x7f070212
            public const int ic_flag_km = 2131165714;

            // aapt resource value: 0x7f070213
            public const int ic_flag_kn = 2131165715;

            // aapt resource value: 0x7f070214
            public const int ic_flag_kp = 2131165716;

            // aapt resource value: 0x7f070215
            public const int ic_flag_kr = 2131165717;

            // aapt resource value: 0x7f070216
            public const int ic_flag_kw = 2131165718;

            // aapt resource value: 0x7f070217
            public const int ic_flag_ky = 2131165719;

            // aapt resource value: 0x7f070218
            public const int ic_flag_kz = 2131165720;

            // aapt resource value: 0x7f070219
            public const int ic_flag_la = 2131165721;

            // aapt resource value: 0x7f07021a
            public const int ic_flag_lb = 2131165722;

            // aapt resource value: 0x7f07021b
            public const int ic_flag_lc = 2131165723;

            // aapt resource value: 0x7f07021c
            public const int ic_flag_li = 2131165724;

            // aapt resource value: 0x7f07021d
            public const int ic_flag_lk = 2131165725;

            // aapt resource value: 0x7f07021e
            public const int ic_flag_lr = 2131165726;

            // aapt resource value: 0x7f07021f
            public const int ic_flag_ls = 2131165727;

            // aapt resource value: 0x7f070220
            public const int ic_flag_lt = 2131165728;

            // aapt resource value: 0x7f070221
            public const int ic_flag_lu = 2131165729;

            // aapt resource value: 0x7f070222
            public const int ic_flag_lv = 2131165730;

            // aapt resource value: 0x7f070223
            public const int ic_flag_ly = 2131165731;

            // aapt resource value: 0x7f070224
            public const int ic_flag_ma = 2131165732;

            // aapt resource value: 0x7f070225
            public const int ic_flag_mc = 2131165733;

            // aapt resource value: 0x7f070226
            public const int ic_flag_md = 2131165734;

            // aapt resource value: 0x7f070227
            public const int ic_flag_me = 2131165735;

            // aapt resource value: 0x7f070228
            public const int ic_flag_mf = 2131165736;

            // aapt resource value: 0x7f070229
            public const int ic_flag_mg = 2131165737;

            // aapt resource value: 0x7f07022a
            public const int ic_flag_mh = 2131165738;

            // aapt resource value: 0x7f07022b
            public const int ic_flag_mk = 2131165739;

            // aapt resource value: 0x7f07022c
            public const int ic_flag_ml = 2131165740;

            // aapt resource value: 0x7f07022d
            public const int ic_flag_mm = 2131165741;

            // aapt resource value: 0x7f07022e
            public const int ic_flag_mn = 2131165742;

            // aapt resource value: 0x7f07022f
            public const int ic_flag_mo = 2131165743;

            // aapt resource value: 0x7f070230
            public const int ic_flag_mp = 2131165744;

            // aapt resource value: 0x7f070231
            public const int ic_flag_mq = 2131165745;

            // aapt resource value: 0x7f070232
            public const int ic_flag_mr = 2131165746;

            // aapt resource value: 0x7f070233
            public const int ic_flag_ms = 2131165747;

            // aapt resource value: 0x7f070234
            public const int ic_flag_mt = 2131165748;

            // aapt resource value: 0x7f070235
            public const int ic_flag_mu = 2131165749;

            // aapt resource value: 0x7f070236
            public const int ic_flag_mv = 2131165750;

            // aapt resource value: 0x7f070237
            public const int ic_flag_mw = 2131165751;

            // aapt resource value: 0x7f070238
            public const int ic_flag_mx = 2131165752;

            // aapt resource value: 0x7f070239
            public const int ic_flag_my = 2131165753;

            // aapt resource value: 0x7f07023a
            public const int ic_flag_mz = 2131165754;

            // aapt resource value: 0x7f07023b
            public const int ic_flag_na = 2131165755;

            // aapt resource value: 0x7f07023c
            public const int ic_flag_nc = 2131165756;

            // aapt resource value: 0x7f07023d
            public const int ic_flag_ne = 2131165757;

            // aapt resource value: 0x7f07023e
            public const int ic_flag_nf = 2131165758;

            // aapt resource value: 0x7f07023f
            public const int ic_flag_ng = 2131165759;

            // aapt resource value: 0x7f070240
            public const int ic_flag_ni = 2131165760;

            // aapt resource value: 0x7f070241
            public const int ic_flag_nl = 2131165761;

            // aapt resource value: 0x7f070242
            public const int ic_flag_no = 2131165762;

            // aapt resource value: 0x7f070243
            public const int ic_flag_np = 2131165763;

            // aapt resource value: 0x7f070244
            public const int ic_flag_nr = 2131165764;

            // aapt resource value: 0x7f070245
            public const int ic_flag_nu = 2131165765;

            // aapt resource value: 0x7f070246
            public const int ic_flag_nz = 2131165766;

            // aapt resource value: 0x7f070247
            public const int ic_flag_om = 2131165767;

            // aapt resource value: 0x7f070248
            public const int ic_flag_pa = 2131165768;

            // aapt resource value: 0x7f070249
            public const int ic_flag_pe = 2131165769;

            // aapt resource value: 0x7f07024a
            public const int ic_flag_pf = 2131165770;

            // aapt resource value: 0x7f07024b
            public const int ic_flag_pg = 2131165771;

            // aapt resource value: 0x7f07024c
            public const int ic_flag_ph = 2131165772;

            // aapt resource value: 0x7f07024d
            public const int ic_flag_pk = 2131165773;

            // aapt resource value: 0x7f07024e
            public const int ic_flag_pl = 2131165774;

            // aapt resource value: 0x7f07024f
            public const int ic_flag_pm = 2131165775;

            // aapt resource value: 0x7f070250
            public const int ic_flag_pn = 2131165776;

            // aapt resource value: 0x7f070251
            public const int ic_flag_pr = 2131165777;

            // aapt resource value: 0x7f070252
            public const int ic_flag_ps = 2131165778;

            // aapt resource value: 0x7f070253
            public const int ic_flag_pt = 2131165779;

            // aapt resource value: 0x7f070254
            public const int ic_flag_pw = 2131165780;

            // aapt resource value: 0x7f070255
            public const int ic_flag_py = 2131165781;

            // aapt resource value: 0x7f070256
            public const int ic_flag_qa = 2131165782;

            // aapt resource value: 0x7f070257
            public const int ic_flag_re = 2131165783;

            // aapt resource value: 0x7f070258
            public const int ic_flag_ro = 2131165784;

            // aapt resource value: 0x7f070259
            public const int ic_flag_rs = 2131165785;

            // aapt resource value: 0x7f07025a
            public const int ic_flag_ru = 2131165786;

            // aapt resource value: 0x7f07025b
            public const int ic_flag_rw = 2131165787;

            // aapt resource value: 0x7f07025c
            public const int ic_flag_sa = 2131165788;

            // aapt resource value: 0x7f07025d
            public const int ic_flag_sb = 2131165789;

            // aapt resource value: 0x7f07025e
            public const int ic_flag_sc = 2131165790;

            // aapt resource value: 0x7f07025f
            public const int ic_flag_sd = 2131165791;

            // aapt resource value: 0x7f070260
            public const int ic_flag_se = 2131165792;

            // aapt resource value: 0x7f070261
            public const int ic_flag_sg = 2131165793;

            // aapt resource value: 0x7f070262
            public const int ic_flag_sh = 2131165794;

            // aapt resource value: 0x7f070263
            public const int ic_flag_si = 2131165795;

            // aapt resource value: 0x7f070264
            public const int ic_flag_sj = 2131165796;

            // aapt resource value: 0x7f070265
            public const int ic_flag_sk = 2131165797;

            // aapt resource value: 0x7f070266
            public const int ic_flag_sl = 2131165798;

            // aapt resource value: 0x7f070267
            public const int ic_flag_sm = 2131165799;

            // aapt resource value: 0x7f070268
            public const int ic_flag_sn = 2131165800;

            // aapt resource value: 0x7f070269
            public const int ic_flag_so = 2131165801;

            // aapt resource value: 0x7f07026a
            public const int ic_flag_sr = 2131165802;

            // aapt resource value: 0x7f07026b
            public const int ic_flag_ss = 2131165803;

            // aapt resource value: 0x7f07026c
            public const int ic_flag_st = 2131165804;

            // aapt resource value: 0x7f07026d
            public const int ic_flag_sv = 2131165805;

            // aapt resource value: 0x7f07026e
            public const int ic_flag_sx = 2131165806;

            // aapt resource value: 0x7f07026f
            public const int ic_flag_sy = 2131165807;

            // aapt resource value: 0x7f070270
            public const int ic_flag_sz = 2131165808;

            // aapt resource value: 0x7f070271
            public const int ic_flag_tc = 2131165809;

            // aapt resource value: 0x7f070272
            public const int ic_flag_td = 2131165810;

            // aapt resource value: 0x7f070273
            public const int ic_flag_tf = 2131165811;

            // aapt resource value: 0x7f070274
            public const int ic_flag_tg = 2131165812;

            // aapt resource value: 0x7f070275
            public const int ic_flag_th = 2131165813;

            // aapt resource value: 0x7f070276
            public const int ic_flag_tj = 2131165814;

            // aapt resource value: 0x7f070277
            public const int ic_flag_tk = 2131165815;

            // aapt resource value: 0x7f070278
            public const int ic_flag_tl = 2131165816;

            // aapt resource value: 0x7f070279
            public const int ic_flag_tm = 2131165817;

            // aapt resource value: 0x7f07027a
            public const int ic_flag_tn = 2131165818;

            // aapt resource value: 0x7f07027b
            public const int ic_flag_to = 2131165819;

            // aapt resource value: 0x7f07027c
            public const int ic_flag_tr = 2131165820;

            // aapt resource value: 0x7f07027d
            public const int ic_flag_tt = 2131165821;

            // aapt resource value: 0x7f07027e
            public const int ic_flag_tv = 2131165822;

            // aapt resource value: 0x7f07027f
            public const int ic_flag_tw = 2131165823;

            // aapt resource value: 0x7f070280
            public const int ic_flag_tz = 2131165824;

            // aapt resource value: 0x7f070281
            public const int ic_flag_ua = 2131165825;

            // aapt resource value: 0x7f070282
            public const int ic_flag_ug = 2131165826;

            // aapt resource value: 0x7f070283
            public const int ic_flag_uk = 2131165827;

            // aapt resource value: 0x7f070284
            public const int ic_flag_um = 2131165828;

            // aapt resource value: 0x7f070285
            public const int ic_flag_us = 2131165829;

            // aapt resource value: 0x7f070286
            public const int ic_flag_uy = 2131165830;

            // aapt resource value: 0x7f070287
            public const int ic_flag_uz = 2131165831;

            // aapt resource value: 0x7f070288
            public const int ic_flag_va = 2131165832;

            // aapt resource value: 0x7f070289
            public const int ic_flag_vc = 2131165833;

            // aapt resource value: 0x7f07028a
            public const int ic_flag_ve = 2131165834;

            // aapt resource value: 0x7f07028b
            public const int ic_flag_vg = 2131165835;

            // aapt resource value: 0x7f07028c
            public const int ic_flag_vi = 2131165836;

            // aapt resource value: 0x7f07028d
            public const int ic_flag_vn = 2131165837;

            // aapt resource value: 0x7f07028e
            public const int ic_flag_vu = 2131165838;

            // aapt resource value: 0x7f07028f
            public const int ic_flag_wf = 2131165839;

            // aapt resource value: 0x7f070290
            public const int ic_flag_ws = 2131165840;

            // aapt resource value: 0x7f070291
            public const int ic_flag_ye = 2131165841;

            // aapt resource value: 0x7f070292
            public const int ic_flag_yt = 2131165842;

            // aapt resource value: 0x7f070293
            public const int ic_flag_za = 2131165843;

            // aapt resource value: 0x7f070294
            public const int ic_flag_zm = 2131165844;

            // aapt resource value: 0x7f070295
            public const int ic_flag_zw = 2131165845;

            // aapt resource value: 0x7f070296
            public const int ic_solsato_bottom_logos_block = 2131165846;

            // aapt resource value: 0x7f070297
            public const int ic_solsato_logo = 2131165847;

            // aapt resource value: 0x7f070298
            public const int ic_google = 2131165848;

            // aapt resource value: 0x7f070299
            public const int ic_green_done_24dp = 2131165849;

            // aapt resource value: 0x7f07029a
            public const int ic_hourglass_empty_black_24dp = 2131165850;

            // aapt resource value: 0x7f07029b
            public const int ic_id_passport = 2131165851;

            // aapt resource value: 0x7f07029c
            public const int ic_ill_deposit_demo = 2131165852;

            // aapt resource value: 0x7f07029d
            public const int ic_ill_deposit_live = 2131165853;

            // aapt resource value: 0x7f07029e
            public const int ic_ill_withdrawal_demo = 2131165854;

            // aapt resource value: 0x7f07029f
            public const int ic_ill_withdrawal_live = 2131165855;

            // aapt resource value: 0x7f0702a0
            public const int ic_indicators_black = 2131165856;

            // aapt resource value: 0x7f0702a1
            public const int ic_info = 2131165857;

            // aapt resource value: 0x7f0702a2
            public const int ic_info_message = 2131165858;

            // aapt resource value: 0x7f0702a3
            public const int ic_info_outline_black_24dp = 2131165859;

            // aapt resource value: 0x7f0702a4
            public const int ic_info_outline_black_24px = 2131165860;

            // aapt resource value: 0x7f0702a5
            public const int ic_keyboard_arrow_down_black_24dp = 2131165861;

            // aapt resource value: 0x7f0702a6
            public const int ic_keyboard_arrow_right = 2131165862;

            // aapt resource value: 0x7f0702a7
            public const int ic_keyboard_arrow_right_black_24dp = 2131165863;

            // aapt resource value: 0x7f0702a8
            public const int ic_keyboard_arrow_up_black_24dp = 2131165864;

            // aapt resource value: 0x7f0702a9
            public const int ic_launcher_background = 2131165865;

            // aapt resource value: 0x7f0702aa
            public const int ic_launcher_foreground = 2131165866;

            // aapt resource value: 0x7f0702ab
            public const int ic_elronex_gray_24dp = 2131165867;

            // aapt resource value: 0x7f0702ac
            public const int ic_leverage_change_request = 2131165868;

            // aapt resource value: 0x7f0702ad
            public const int ic_live_chat_user_avatar_person = 2131165869;

            // aapt resource value: 0x7f0702ae
            public const int ic_live_colored = 2131165870;

            // aapt resource value: 0x7f0702af
            public const int ic_live_toggle_button_on = 2131165871;

            // aapt resource value: 0x7f0702b0
            public const int ic_live_white = 2131165872;

            // aapt resource value: 0x7f0702b1
            public const int ic_lock_closed_24px = 2131165873;

            // aapt resource value: 0x7f0702b2
            public const int ic_lock_open_24px = 2131165874;

            // aapt resource value: 0x7f0702b3
            public const int ic_logo_finance_magnates = 2131165875;

            // aapt resource value: 0x7f0702b4
            public const int ic_logo_fxweek = 2131165876;

            // aapt resource value: 0x7f0702b5
            public const int ic_manage_accounts_user_name = 2131165877;

            // aapt resource value: 0x7f0702b8
            public const int ic_market_indicator_closed_large = 2131165880;

            // aapt resource value: 0x7f0702b9
            public const int ic_market_indicator_closed_small = 2131165881;

            // aapt resource value: 0x7f0702b6
            public const int ic_market_indicator_close_only_large = 2131165878;

            // aapt resource value: 0x7f0702b7
            public const int ic_market_indicator_close_only_small = 2131165879;

            // aapt resource value: 0x7f0702ba
            public const int ic_market_indicator_long_only_large = 2131165882;

            // aapt resource value: 0x7f0702bb
            public const int ic_market_indicator_long_only_small = 2131165883;

            // aapt resource value: 0x7f0702bc
            public const int ic_market_indicator_market_break_large = 2131165884;

            // aapt resource value: 0x7f0702bd
            public const int ic_market_indicator_market_break_small = 2131165885;

            // aapt resource value: 0x7f0702be
            public const int ic_market_indicator_open_large = 2131165886;

            // aapt resource value: 0x7f0702bf
            public const int ic_market_indicator_open_small = 2131165887;

            // aapt resource value: 0x7f0702c0
            public const int ic_market_indicator_pending_only_large = 2131165888;

            // aapt resource value: 0x7f0702c1
            public const int ic_market_indicator_pending_only_small = 2131165889;

            // aapt resource value: 0x7f0702c2
            public const int ic_market_indicator_status_unknown_large = 2131165890;

            // aapt resource value: 0x7f0702c3
            public const int ic_market_indicator_status_unknown_small = 2131165891;

            // aapt resource value: 0x7f0702c4
            public const int ic_more_hor_white_24dp = 2131165892;

            // aapt resource value: 0x7f0702c5
            public const int ic_more_vert_position_accent = 2131165893;

            // aapt resource value: 0x7f0702c6
            public const int ic_more_vert_white_24dp = 2131165894;

            // aapt resource value: 0x7f0702c7
            public const int ic_mtrl_checked_circle = 2131165895;

            // aapt resource value: 0x7f0702c8
            public const int ic_mtrl_chip_checked_black = 2131165896;

            // aapt resource value: 0x7f0702c9
            public const int ic_mtrl_chip_checked_circle = 2131165897;

            // aapt resource value: 0x7f0702ca
            public const int ic_mtrl_chip_close_circle = 2131165898;

            // aapt resource value: 0x7f0702cb
            public const int ic_net_pl = 2131165899;

            // aapt resource value: 0x7f0702cc
            public const int ic_new_cross_broker_account = 2131165900;

            // aapt resource value: 0x7f0702cd
            public const int ic_new_demo_account = 2131165901;

            // aapt resource value: 0x7f0702ce
            public const int ic_new_live_account = 2131165902;

            // aapt resource value: 0x7f0702cf
            public const int ic_new_order_24x24dp = 2131165903;

            // aapt resource value: 0x7f0702d0
            public const int ic_no_events = 2131165904;

            // aapt resource value: 0x7f0702d1
            public const int ic_non_agg_white_24dp = 2131165905;

            // aapt resource value: 0x7f0702d2
            public const int ic_not_available = 2131165906;

            // aapt resource value: 0x7f0702d3
            public const int ic_notification_white_24dp = 2131165907;

            // aapt resource value: 0x7f0702d4
            public const int ic_open_in_external_browser = 2131165908;

            // aapt resource value: 0x7f0702d5
            public const int ic_open_in_external_browser_white = 2131165909;

            // aapt resource value: 0x7f0702d6
            public const int ic_order_limit_buy = 2131165910;

            // aapt resource value: 0x7f0702d7
            public const int ic_order_limit_sell = 2131165911;

            // aapt resource value: 0x7f0702d8
            public const int ic_order_new_black_24dp = 2131165912;

            // aapt resource value: 0x7f0702d9
            public const int ic_order_stop_buy = 2131165913;

            // aapt resource value: 0x7f0702da
            public const int ic_order_stop_limit_buy = 2131165914;

            // aapt resource value: 0x7f0702db
            public const int ic_order_stop_limit_sell = 2131165915;

            // aapt resource value: 0x7f0702dc
            public const int ic_order_stop_sell = 2131165916;

            // aapt resource value: 0x7f0702dd
            public const int ic_person_add_black_24dp = 2131165917;

            // aapt resource value: 0x7f0702de
            public const int ic_person_add_white_24dp = 2131165918;

            // aapt resource value: 0x7f0702df
            public const int ic_photo_library_black_24dp = 2131165919;

            // aapt resource value: 0x7f0702e0
            public const int ic_pips = 2131165920;

            // aapt resource value: 0x7f0702e1
            public const int ic_playlist_add_black_24dp = 2131165921;

            // aapt resource value: 0x7f0702e2
            public const int ic_plot_type_area = 2131165922;

            // aapt resource value: 0x7f0702e3
            public const int ic_plot_type_bars = 2131165923;

            // aapt resource value: 0x7f0702e4
            public const int ic_plot_type_dots = 2131165924;

            // aapt resource value: 0x7f0702e5
            public const int ic_plot_type_line = 2131165925;

            // aapt resource value: 0x7f0702e6
            public const int ic_position_buy = 2131165926;

            // aapt resource value: 0x7f0702e7
            public const int ic_position_close = 2131165927;

            // aapt resource value: 0x7f0702e8
            public const int ic_position_close_disabled = 2131165928;

            // aapt resource value: 0x7f0702e9
            public const int ic_position_close_selector = 2131165929;

            // aapt resource value: 0x7f0702ea
            public const int ic_position_double = 2131165930;

            // aapt resource value: 0x7f0702eb
            public const int ic_position_double_disabled = 2131165931;

            // aapt resource value: 0x7f0702ec
            public const int ic_position_double_selector = 2131165932;

            // aapt resource value: 0x7f0702ed
            public const int ic_position_reverse = 2131165933;

            // aapt resource value: 0x7f0702ee
            public const int ic_position_reverse_disabled = 2131165934;

            // aapt resource value: 0x7f0702ef
            public const int ic_position_reverse_selector = 2131165935;

            // aapt resource value: 0x7f0702f0
            public const int ic_position_sell = 2131165936;

            // aapt resource value: 0x7f0702f1
            public const int ic_price_alert = 2131165937;

            // aapt resource value: 0x7f0702f2
            public const int ic_price_alert_tool_panel_icon = 2131165938;

            // aapt resource value: 0x7f0702f3
            public const int ic_profile = 2131165939;

            // aapt resource value: 0x7f0702f4
            public const int ic_remove_black_24dp = 2131165940;

            // aapt resource value: 0x7f0702f5
            public const int ic_remove_funds = 2131165941;

            // aapt resource value: 0x7f0702f6
            public const int ic_restart_copying = 2131165942;

            // aapt resource value: 0x7f0702f7
            public const int ic_rotate_clockwise = 2131165943;

            // aapt resource value: 0x7f0702f8
            public const int ic_rotate_counterclockwise = 2131165944;

            // aapt resource value: 0x7f0702f9
            public const int ic_scroll_to_default_position_from_future_dark = 2131165945;

            // aapt resource value: 0x7f0702fa
            public const int ic_scroll_to_default_position_from_future_light = 2131165946;

            // aapt resource value: 0x7f0702fb
            public const int ic_scroll_to_default_position_from_past_dark = 2131165947;

            // aapt resource value: 0x7f0702fc
            public const int ic_scroll_to_default_position_from_past_light = 2131165948;

            // aapt resource value: 0x7f0702fd
            public const int ic_search_black = 2131165949;

            // aapt resource value: 0x7f0702fe
            public const int ic_search_white_24dp = 2131165950;

            // aapt resource value: 0x7f0702ff
            public const int ic_send_gray_36px = 2131165951;

            // aapt resource value: 0x7f070300
            public const int ic_settings_black_ = 2131165952;

            // aapt resource value: 0x7f070301
            public const int ic_settings_white = 2131165953;

            // aapt resource value: 0x7f070302
            public const int ic_share = 2131165954;

            // aapt resource value: 0x7f070303
            public const int ic_sign_out = 2131165955;

            // aapt resource value: 0x7f070304
            public const int ic_sort = 2131165956;

            // aapt resource value: 0x7f070305
            public const int ic_spinner_caret = 2131165957;

            // aapt resource value: 0x7f070306
            public const int ic_splashscreen_description_text = 2131165958;

            // aapt resource value: 0x7f07030d
            public const int ic_start_copying = 2131165965;

            // aapt resource value: 0x7f070307
            public const int ic_star_blue = 2131165959;

            // aapt resource value: 0x7f070308
            public const int ic_star_border_24px = 2131165960;

            // aapt resource value: 0x7f070309
            public const int ic_star_border_black_24dp = 2131165961;

            // aapt resource value: 0x7f07030a
            public const int ic_star_border_white_24px = 2131165962;

            // aapt resource value: 0x7f07030b
            public const int ic_star_filled_24px = 2131165963;

            // aapt resource value: 0x7f07030c
            public const int ic_star_filled_white_24px = 2131165964;

            // aapt resource value: 0x7f07030e
            public const int ic_stop_copying = 2131165966;

            // aapt resource value: 0x7f07030f
            public const int ic_stop_loss = 2131165967;

            // aapt resource value: 0x7f070310
            public const int ic_stop_loss_green = 2131165968;

            // aapt resource value: 0x7f070311
            public const int ic_svg_hide_password_eye = 2131165969;

            // aapt resource value: 0x7f070312
            public const int ic_svg_lock = 2131165970;

            // aapt resource value: 0x7f070313
            public const int ic_svg_person = 2131165971;

            // aapt resource value: 0x7f070314
            public const int ic_svg_phone = 2131165972;

            // aapt resource value: 0x7f070315
            public const int ic_svg_show_password_eye = 2131165973;

            // aapt resource value: 0x7f070316
            public const int ic_swap_free = 2131165974;

            // aapt resource value: 0x7f070317
            public const int ic_swap_free_white = 2131165975;

            // aapt resource value: 0x7f070318
            public const int ic_time_event = 2131165976;

            // aapt resource value: 0x7f070319
            public const int ic_toggle_button_off = 2131165977;

            // aapt resource value: 0x7f07031a
            public const int ic_trading_accounts = 2131165978;

            // aapt resource value: 0x7f07031b
            public const int ic_tutorial = 2131165979;

            // aapt resource value: 0x7f07031c
            public const int ic_view_cards_black_24dp = 2131165980;

            // aapt resource value: 0x7f07031d
            public const int ic_view_cards_white_24dp = 2131165981;

            // aapt resource value: 0x7f07031e
            public const int ic_view_list_black_24dp = 2131165982;

            // aapt resource value: 0x7f07031f
            public const int ic_view_list_white_24dp = 2131165983;

            // aapt resource value: 0x7f070320
            public const int ic_volatility_1 = 2131165984;

            // aapt resource value: 0x7f070321
            public const int ic_volatility_2 = 2131165985;

            // aapt resource value: 0x7f070322
            public const int ic_volatility_3 = 2131165986;

            // aapt resource value: 0x7f070323
            public const int ic_volatility_empty = 2131165987;

            // aapt resource value: 0x7f070324
            public const int ic_volume = 2131165988;

            // aapt resource value: 0x7f070325
            public const int ic_warning = 2131165989;

            // aapt resource value: 0x7f070326
            public const int ic_warning_red_24dp = 2131165990;

            // aapt resource value: 0x7f070327
            public const int list_item_background = 2131165991;

            // aapt resource value: 0x7f070328
            public const int live_chat_user_avatar = 2131165992;

            // aapt resource value: 0x7f070329
            public const int live_textview_border = 2131165993;

            // aapt resource value: 0x7f07032a
            public const int live_toggle_button_selector = 2131165994;

            // aapt resource value: 0x7f07032b
            public const int logo_large = 2131165995;

            // aapt resource value: 0x7f07032c
            public const int logo_maintenance = 2131165996;

            // aapt resource value: 0x7f07032d
            public const int logo_progress_indicator_large = 2131165997;

            // aapt resource value: 0x7f07032e
            public const int logo_progress_indicator_small = 2131165998;

            // aapt resource value: 0x7f07032f
            public const int logo_small = 2131165999;

            // aapt resource value: 0x7f070330
            public const int maintenance_box_shadow = 2131166000;

            // aapt resource value: 0x7f070331
            public const int market_depth_item_rectangle_with_negative_accent = 2131166001;

            // aapt resource value: 0x7f070332
            public const int market_depth_item_rectangle_with_positive_accent = 2131166002;

            // aapt resource value: 0x7f070333
            public const int material_ic_calendar_black_24dp = 2131166003;

            // aapt resource value: 0x7f070334
            public const int material_ic_clear_black_24dp = 2131166004;

            // aapt resource value: 0x7f070335
            public const int material_ic_edit_black_24dp = 2131166005;

            // aapt resource value: 0x7f070336
            public const int material_ic_keyboard_arrow_left_black_24dp = 2131166006;

            // aapt resource value: 0x7f070337
            public const int material_ic_keyboard_arrow_right_black_24dp = 2131166007;

            // aapt resource value: 0x7f070338
            public const int material_ic_menu_arrow_down_black_24dp = 2131166008;

            // aapt resource value: 0x7f070339
            public const int material_ic_menu_arrow_up_black_24dp = 2131166009;

            // aapt resource value: 0x7f07033a
            public const int mtrl_dialog_background = 2131166010;

            // aapt resource value: 0x7f07033b
            public const int mtrl_dropdown_arrow = 2131166011;

            // aapt resource value: 0x7f07033c
            public const int mtrl_ic_arrow_drop_down = 2131166012;

            // aapt resource value: 0x7f07033d
            public const int mtrl_ic_arrow_drop_up = 2131166013;

            // aapt resource value: 0x7f07033e
            public const int mtrl_ic_cancel = 2131166014;

            // aapt resource value: 0x7f07033f
            public const int mtrl_ic_error = 2131166015;

            // aapt resource value: 0x7f070340
            public const int mtrl_popupmenu_background = 2131166016;

            // aapt resource value: 0x7f070341
            public const int mtrl_popupmenu_background_dark = 2131166017;

            // aapt resource value: 0x7f070342
            public const int mtrl_tabs_default_indicator = 2131166018;

            // aapt resource value: 0x7f070343
            public const int navigation_empty_icon = 2131166019;

            // aapt resource value: 0x7f070344
            public const int notification_action_background = 2131166020;

            // aapt resource value: 0x7f070345
            public const int notification_bg = 2131166021;

            // aapt resource value: 0x7f070346
            public const int notification_bg_low = 2131166022;

            // aapt resource value: 0x7f070347
            public const int notification_bg_low_normal = 2131166023;

            // aapt resource value: 0x7f070348
            public const int notification_bg_low_pressed = 2131166024;

            // aapt resource value: 0x7f070349
            public const int notification_bg_normal = 2131166025;

            // aapt resource value: 0x7f07034a
            public const int notification_bg_normal_pressed = 2131166026;

            // aapt resource value: 0x7f07034b
            public const int notification_icon_background = 2131166027;

            // aapt resource value: 0x7f07034c
            public const int notification_template_icon_bg = 2131166028;

            // aapt resource value: 0x7f07034d
            public const int notification_template_icon_low_bg = 2131166029;

            // aapt resource value: 0x7f07034e
            public const int notification_tile_bg = 2131166030;

            // aapt resource value: 0x7f07034f
            public const int notify_panel_notification_icon_bg = 2131166031;

            // aapt resource value: 0x7f070350
            public const int orange_circle = 2131166032;

            // aapt resource value: 0x7f070351
            public const int padlock = 2131166033;

            // aapt resource value: 0x7f070352
            public const int paper_envelope = 2131166034;

            // aapt resource value: 0x7f070353
            public const int position_details_additional_info_card_icon = 2131166035;

            // aapt resource value: 0x7f070354
            public const int position_details_info_card_icon = 2131166036;

            // aapt resource value: 0x7f070355
            public const int position_details_protections_card_icon = 2131166037;

            // aapt resource value: 0x7f070356
            public const int position_details_realized_pnl_card_icon = 2131166038;

            // aapt resource value: 0x7f070357
            public const int position_details_unrealized_pnl_card_icon = 2131166039;

            // aapt resource value: 0x7f070358
            public const int progress_circle_large_progress = 2131166040;

            // aapt resource value: 0x7f070359
            public const int progress_circle_small_progress = 2131166041;

            // aapt resource value: 0x7f07035a
            public const int progress_circle_small_progress_grey = 2131166042;

            // aapt resource value: 0x7f07035b
            public const int progress_circle_vector_drawable = 2131166043;

            // aapt resource value: 0x7f07035c
            public const int progress_circle_vector_drawable_grey = 2131166044;

            // aapt resource value: 0x7f07035d
            public const int prompt_review_logo = 2131166045;

            // aapt resource value: 0x7f07035e
            public const int protection_grip = 2131166046;

            // aapt resource value: 0x7f07035f
            public const int rectangle_black_border = 2131166047;

            // aapt resource value: 0x7f070360
            public const int red_circle = 2131166048;

            // aapt resource value: 0x7f070361
            public const int ripple_effect = 2131166049;

            // aapt resource value: 0x7f070362
            public const int ripple_effect_borderless = 2131166050;

            // aapt resource value: 0x7f070363
            public const int ripple_effect_negative_accent = 2131166051;

            // aapt resource value: 0x7f070364
            public const int ripple_effect_positive_accent = 2131166052;

            // aapt resource value: 0x7f070365
            public const int roi_extremum_background = 2131166053;

            // aapt resource value: 0x7f070366
            public const int roi_maximum_extremum_background = 2131166054;

            // aapt resource value: 0x7f070367
            public const int roi_minimum_extremum_background = 2131166055;

            // aapt resource value: 0x7f070368
            public const int rounded_shape = 2131166056;

            // aapt resource value: 0x7f070369
            public const int selected_state_background = 2131166057;

            // aapt resource value: 0x7f07036a
            public const int sell_total_deal_card_background = 2131166058;

            // aapt resource value: 0x7f07036b
            public const int sentiments_left_indicator_background = 2131166059;

            // aapt resource value: 0x7f07036c
            public const int sentiments_left_rounded_indicator_background = 2131166060;

            // aapt resource value: 0x7f07036d
            public const int sentiments_right_indicator_background = 2131166061;

            // aapt resource value: 0x7f07036e
            public const int sentiments_right_rounded_indicator_background = 2131166062;

            // aapt resource value: 0x7f07036f
            public const int separator_bottom = 2131166063;

            // aapt resource value: 0x7f070370
            public const int shadow_normal = 2131166064;

            // aapt resource value: 0x7f070371
            public const int shadow_pressed = 2131166065;

            // aapt resource value: 0x7f070372
            public const int spinner_background_material = 2131166066;

            // aapt resource value: 0x7f070373
            public const int spinner_popup_background_for_v21_black_border_issue = 2131166067;

            // aapt resource value: 0x7f070374
            public const int spinner_textfield_background_material = 2131166068;

            // aapt resource value: 0x7f070375
            public const int splash_screen_background = 2131166069;

            // aapt resource value: 0x7f070376
            public const int splash_screen_logo = 2131166070;

            // aapt resource value: 0x7f070377
            public const int star_check_box = 2131166071;

            // aapt resource value: 0x7f070378
            public const int tab_layout_default_dot = 2131166072;

            // aapt resource value: 0x7f070379
            public const int tab_layout_selected_dot = 2131166073;

            // aapt resource value: 0x7f07037a
            public const int tab_layout_tab_selector = 2131166074;

            // aapt resource value: 0x7f07037b
            public const int test_custom_background = 2131166075;

            // aapt resource value: 0x7f07037d
            public const int textfield_activated_mtrl_alpha = 2131166077;

            // aapt resource value: 0x7f07037e
            public const int textfield_default_mtrl_alpha = 2131166078;

            // aapt resource value: 0x7f07037c
            public const int text_accent_color_circle = 2131166076;

            // aapt resource value: 0x7f07037f
            public const int toolbar_drop_shadow = 2131166079;

            // aapt resource value: 0x7f070380
            public const int tooltip_frame_dark = 2131166080;

            // aapt resource value: 0x7f070381
            public const int tooltip_frame_light = 2131166081;

            // aapt resource value: 0x7f070382
            public const int top_shadow = 2131166082;

            // aapt resource value: 0x7f070383
            public const int transparent_to_white_gradient = 2131166083;

            // aapt resource value: 0x7f070384
            public const int tutorial_frame = 2131166084;

            // aapt resource value: 0x7f070385
            public const int tutorial_left_selection = 2131166085;

            // aapt resource value: 0x7f070386
            public const int tutorial_right_selection = 2131166086;

            // aapt resource value: 0x7f070387
            public const int warning_circle = 2131166087;

            // aapt resource value: 0x7f070388
            public const int watchlist_item_position_count_background = 2131166088;

            // aapt resource value: 0x7f070389
            public const int x_in_circle_red = 2131166089;
        }
    }
}
