#pragma warning disable 1591

namespace Mobile.Droid.miriNex {
	
	
	public partial class Resource
	{
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f0b0000
			public const int abc_action_bar_title_item = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int abc_action_bar_up_container = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int abc_action_menu_item_layout = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int abc_action_menu_layout = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int abc_action_mode_bar = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int abc_action_mode_close_item_material = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int abc_activity_chooser_view = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int abc_activity_chooser_view_list_item = 2131427335;
			
			// aapt resource value: 0x7f0b0008
			public const int abc_alert_dialog_button_bar_material = 2131427336;
			
			// aapt resource value: 0x7f0b0009
			public const int abc_alert_dialog_material = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int abc_alert_dialog_title_material = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int abc_cascading_menu_item_layout = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int abc_dialog_title_material = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int abc_expanded_menu_layout = 2131427341;
			
			// aapt resource value: 0x7f0b000e
			public const int abc_list_menu_item_checkbox = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int abc_list_menu_item_icon = 2131427343;
			
			// aapt resource value: 0x7f0b0010
			public const int abc_list_menu_item_layout = 2131427344;
			
			// aapt resource value: 0x7f0b0011
			public const int abc_list_menu_item_radio = 2131427345;
			
			// aapt resource value: 0x7f0b0012
			public const int abc_popup_menu_header_item_layout = 2131427346;
			
			// aapt resource value: 0x7f0b0013
			public const int abc_popup_menu_item_layout = 2131427347;
			
			// aapt resource value: 0x7f0b0014
			public const int abc_screen_content_include = 2131427348;
			
			// aapt resource value: 0x7f0b0015
			public const int abc_screen_simple = 2131427349;
			
			// aapt resource value: 0x7f0b0016
			public const int abc_screen_simple_overlay_action_mode = 2131427350;
			
			// aapt resource value: 0x7f0b0017
			public const int abc_screen_toolbar = 2131427351;
			
			// aapt resource value: 0x7f0b0018
			public const int abc_search_dropdown_item_icons_2line = 2131427352;
			
			// aapt resource value: 0x7f0b0019
			public const int abc_search_view = 2131427353;
			
			// aapt resource value: 0x7f0b001a
			public const int abc_select_dialog_material = 2131427354;
			
			// aapt resource value: 0x7f0b001b
			public const int abc_tooltip = 2131427355;
			
			// aapt resource value: 0x7f0b001c
			public const int action_bar_title = 2131427356;
			
			// aapt resource value: 0x7f0b001d
			public const int action_bar_view = 2131427357;
			
			// aapt resource value: 0x7f0b001e
			public const int action_menu_button = 2131427358;
			
			// aapt resource value: 0x7f0b001f
			public const int action_menu_button_header_view = 2131427359;
			
			// aapt resource value: 0x7f0b0020
			public const int action_menu_button_item_view = 2131427360;
			
			// aapt resource value: 0x7f0b0021
			public const int activate_account_editable_section_view = 2131427361;
			
			// aapt resource value: 0x7f0b0022
			public const int activate_account_view = 2131427362;
			
			// aapt resource value: 0x7f0b0023
			public const int activity_main = 2131427363;
			
			// aapt resource value: 0x7f0b0024
			public const int add_indicator_filtered_item_view = 2131427364;
			
			// aapt resource value: 0x7f0b0025
			public const int add_indicator_group_view = 2131427365;
			
			// aapt resource value: 0x7f0b0026
			public const int add_indicator_item_view = 2131427366;
			
			// aapt resource value: 0x7f0b0027
			public const int add_indicator_view = 2131427367;
			
			// aapt resource value: 0x7f0b0028
			public const int advanced_account_settings_view = 2131427368;
			
			// aapt resource value: 0x7f0b0029
			public const int affected_symbol_item_view = 2131427369;
			
			// aapt resource value: 0x7f0b002a
			public const int affected_symbol_list_view = 2131427370;
			
			// aapt resource value: 0x7f0b002b
			public const int alerts_settings_linked_account_header_template = 2131427371;
			
			// aapt resource value: 0x7f0b002c
			public const int alias_check_box_tree_item_view = 2131427372;
			
			// aapt resource value: 0x7f0b002d
			public const int all_flags = 2131427373;
			
			// aapt resource value: 0x7f0b002e
			public const int asset_settings_list_item = 2131427374;
			
			// aapt resource value: 0x7f0b002f
			public const int autochartist_details_content_view = 2131427375;
			
			// aapt resource value: 0x7f0b0030
			public const int autochartist_details_view = 2131427376;
			
			// aapt resource value: 0x7f0b0031
			public const int autochartist_trade_view = 2131427377;
			
			// aapt resource value: 0x7f0b0032
			public const int balance_line = 2131427378;
			
			// aapt resource value: 0x7f0b0033
			public const int balance_line_balance_in_usd_page = 2131427379;
			
			// aapt resource value: 0x7f0b0034
			public const int balance_line_balance_page = 2131427380;
			
			// aapt resource value: 0x7f0b0035
			public const int balance_line_bonuses_page = 2131427381;
			
			// aapt resource value: 0x7f0b0036
			public const int balance_line_free_margin_page = 2131427382;
			
			// aapt resource value: 0x7f0b0037
			public const int balance_line_trading_sessions_page = 2131427383;
			
			// aapt resource value: 0x7f0b0038
			public const int bbsp_detailed_level_view = 2131427384;
			
			// aapt resource value: 0x7f0b0039
			public const int bbsp_line_level_view = 2131427385;
			
			// aapt resource value: 0x7f0b003a
			public const int bbsp_long_short_target_details_view = 2131427386;
			
			// aapt resource value: 0x7f0b003b
			public const int bbsp_neutral_target_details_view = 2131427387;
			
			// aapt resource value: 0x7f0b003c
			public const int blotter_account_created_card_view = 2131427388;
			
			// aapt resource value: 0x7f0b003d
			public const int blotter_app = 2131427389;
			
			// aapt resource value: 0x7f0b003e
			public const int blotter_autochartist_card_view = 2131427390;
			
			// aapt resource value: 0x7f0b003f
			public const int blotter_autochartist_defer_view = 2131427391;
			
			// aapt resource value: 0x7f0b0040
			public const int blotter_broker_news_affected_symbols_card_view = 2131427392;
			
			// aapt resource value: 0x7f0b0041
			public const int blotter_broker_news_affected_symbols_with_image_card_view = 2131427393;
			
			// aapt resource value: 0x7f0b0042
			public const int blotter_broker_news_card_view = 2131427394;
			
			// aapt resource value: 0x7f0b0043
			public const int blotter_broker_news_create_order_card_view = 2131427395;
			
			// aapt resource value: 0x7f0b0044
			public const int blotter_broker_news_create_order_defer_view = 2131427396;
			
			// aapt resource value: 0x7f0b0045
			public const int blotter_broker_news_create_order_with_image_card_view = 2131427397;
			
			// aapt resource value: 0x7f0b0046
			public const int blotter_broker_news_with_image_card_view = 2131427398;
			
			// aapt resource value: 0x7f0b0047
			public const int blotter_copy_chart_four_lines_cta_defer_view = 2131427399;
			
			// aapt resource value: 0x7f0b0048
			public const int blotter_copy_follower_added_funds_card_view = 2131427400;
			
			// aapt resource value: 0x7f0b0049
			public const int blotter_copy_follower_started_created_copying_card_view = 2131427401;
			
			// aapt resource value: 0x7f0b004a
			public const int blotter_copy_follower_stopped_copying_card_view = 2131427402;
			
			// aapt resource value: 0x7f0b004b
			public const int blotter_copy_follower_stopped_copying_defer_view = 2131427403;
			
			// aapt resource value: 0x7f0b004c
			public const int blotter_copy_follower_withdrew_funds_card_view = 2131427404;
			
			// aapt resource value: 0x7f0b004d
			public const int blotter_copy_following_strategy_provider_card_view = 2131427405;
			
			// aapt resource value: 0x7f0b004e
			public const int blotter_copy_following_strategy_provider_defer_view = 2131427406;
			
			// aapt resource value: 0x7f0b004f
			public const int blotter_copy_paid_commissions_card_view = 2131427407;
			
			// aapt resource value: 0x7f0b0050
			public const int blotter_copy_paid_commissions_defer_view = 2131427408;
			
			// aapt resource value: 0x7f0b0051
			public const int blotter_copy_received_commissions_card_view = 2131427409;
			
			// aapt resource value: 0x7f0b0052
			public const int blotter_copy_received_commissions_defer_view = 2131427410;
			
			// aapt resource value: 0x7f0b0053
			public const int blotter_copy_roi_chart_layout = 2131427411;
			
			// aapt resource value: 0x7f0b0054
			public const int blotter_copy_strategy_card_view = 2131427412;
			
			// aapt resource value: 0x7f0b0055
			public const int blotter_copy_strategy_defer_view = 2131427413;
			
			// aapt resource value: 0x7f0b0056
			public const int blotter_ctid_login_card_view = 2131427414;
			
			// aapt resource value: 0x7f0b0057
			public const int blotter_ctid_login_defer_view = 2131427415;
			
			// aapt resource value: 0x7f0b0058
			public const int blotter_deposit_card_view = 2131427416;
			
			// aapt resource value: 0x7f0b0059
			public const int blotter_deposit_defer_view = 2131427417;
			
			// aapt resource value: 0x7f0b005a
			public const int blotter_economic_calendar_card_view = 2131427418;
			
			// aapt resource value: 0x7f0b005b
			public const int blotter_filter_events_view = 2131427419;
			
			// aapt resource value: 0x7f0b005c
			public const int blotter_filter_settings_view = 2131427420;
			
			// aapt resource value: 0x7f0b005d
			public const int blotter_fxstreet_news_card_view = 2131427421;
			
			// aapt resource value: 0x7f0b005e
			public const int blotter_fxstreet_news_with_image_card_view = 2131427422;
			
			// aapt resource value: 0x7f0b005f
			public const int blotter_html_affected_symbols_view = 2131427423;
			
			// aapt resource value: 0x7f0b0060
			public const int blotter_html_create_order_view = 2131427424;
			
			// aapt resource value: 0x7f0b0061
			public const int blotter_market_order_filled_card_view = 2131427425;
			
			// aapt resource value: 0x7f0b0062
			public const int blotter_market_order_filled_defer_view = 2131427426;
			
			// aapt resource value: 0x7f0b0063
			public const int blotter_order_rejected_card_view = 2131427427;
			
			// aapt resource value: 0x7f0b0064
			public const int blotter_order_rejected_defer_view = 2131427428;
			
			// aapt resource value: 0x7f0b0065
			public const int blotter_pending_order_filled_card_view = 2131427429;
			
			// aapt resource value: 0x7f0b0066
			public const int blotter_pending_order_filled_defer_view = 2131427430;
			
			// aapt resource value: 0x7f0b0067
			public const int blotter_position_closed_card_view = 2131427431;
			
			// aapt resource value: 0x7f0b0068
			public const int blotter_position_closed_defer_view = 2131427432;
			
			// aapt resource value: 0x7f0b0069
			public const int blotter_position_modified_card_view = 2131427433;
			
			// aapt resource value: 0x7f0b006a
			public const int blotter_position_modified_defer_view = 2131427434;
			
			// aapt resource value: 0x7f0b006b
			public const int blotter_target_card_view = 2131427435;
			
			// aapt resource value: 0x7f0b006c
			public const int blotter_target_defer_view = 2131427436;
			
			// aapt resource value: 0x7f0b006d
			public const int blotter_unkown_card_view = 2131427437;
			
			// aapt resource value: 0x7f0b006e
			public const int blotter_withdrawal_card_view = 2131427438;
			
			// aapt resource value: 0x7f0b006f
			public const int blotter_withdrawal_defer_view = 2131427439;
			
			// aapt resource value: 0x7f0b0070
			public const int bonuses_list_footer_template = 2131427440;
			
			// aapt resource value: 0x7f0b0071
			public const int bonuses_list_header_template = 2131427441;
			
			// aapt resource value: 0x7f0b0072
			public const int bonuses_list_item_template = 2131427442;
			
			// aapt resource value: 0x7f0b0073
			public const int bonuses_tab = 2131427443;
			
			// aapt resource value: 0x7f0b0074
			public const int broker_is_suspended_dialog_fragment = 2131427444;
			
			// aapt resource value: 0x7f0b0075
			public const int broker_logo_view = 2131427445;
			
			// aapt resource value: 0x7f0b0076
			public const int broker_selector_broker_group_item_template = 2131427446;
			
			// aapt resource value: 0x7f0b0077
			public const int broker_selector_broker_item_template = 2131427447;
			
			// aapt resource value: 0x7f0b0078
			public const int broker_selector_separator_template = 2131427448;
			
			// aapt resource value: 0x7f0b0079
			public const int browser_actions_context_menu_page = 2131427449;
			
			// aapt resource value: 0x7f0b007a
			public const int browser_actions_context_menu_row = 2131427450;
			
			// aapt resource value: 0x7f0b007b
			public const int chart_crosshair = 2131427451;
			
			// aapt resource value: 0x7f0b007c
			public const int chart_crosshair_tool_panel_view = 2131427452;
			
			// aapt resource value: 0x7f0b007d
			public const int chart_double_parameter_view = 2131427453;
			
			// aapt resource value: 0x7f0b007e
			public const int chart_indicator_collection_view = 2131427454;
			
			// aapt resource value: 0x7f0b007f
			public const int chart_indicator_item_view = 2131427455;
			
			// aapt resource value: 0x7f0b0080
			public const int chart_indicator_panel_grid_area = 2131427456;
			
			// aapt resource value: 0x7f0b0081
			public const int chart_indicator_panel_view = 2131427457;
			
			// aapt resource value: 0x7f0b0082
			public const int chart_indicator_sheet_item_view = 2131427458;
			
			// aapt resource value: 0x7f0b0083
			public const int chart_integer_parameter_view = 2131427459;
			
			// aapt resource value: 0x7f0b0084
			public const int chart_line_style_view = 2131427460;
			
			// aapt resource value: 0x7f0b0085
			public const int chart_main_panel_grid_area = 2131427461;
			
			// aapt resource value: 0x7f0b0086
			public const int chart_main_panel_view = 2131427462;
			
			// aapt resource value: 0x7f0b0087
			public const int chart_options = 2131427463;
			
			// aapt resource value: 0x7f0b0088
			public const int chart_options_list_item = 2131427464;
			
			// aapt resource value: 0x7f0b0089
			public const int chart_options_sheet_item_view = 2131427465;
			
			// aapt resource value: 0x7f0b008a
			public const int chart_selector_parameter_view = 2131427466;
			
			// aapt resource value: 0x7f0b008b
			public const int chart_tutorial_confirmation_dialog_fragment = 2131427467;
			
			// aapt resource value: 0x7f0b008c
			public const int chart_tutorial_dialog_fragment = 2131427468;
			
			// aapt resource value: 0x7f0b008d
			public const int chart_tutorial_slide = 2131427469;
			
			// aapt resource value: 0x7f0b008e
			public const int chart_view = 2131427470;
			
			// aapt resource value: 0x7f0b008f
			public const int chat_attachment_source_picker_view = 2131427471;
			
			// aapt resource value: 0x7f0b0090
			public const int check_box_tree_group_view = 2131427472;
			
			// aapt resource value: 0x7f0b0091
			public const int check_box_tree_group_with_settings_view = 2131427473;
			
			// aapt resource value: 0x7f0b0092
			public const int cid_position_details_info_card_view = 2131427474;
			
			// aapt resource value: 0x7f0b0093
			public const int cid_position_details_unrealized_pnl_card_view = 2131427475;
			
			// aapt resource value: 0x7f0b0094
			public const int cid_position_details_view = 2131427476;
			
			// aapt resource value: 0x7f0b0095
			public const int cid_position_recycler_view_header = 2131427477;
			
			// aapt resource value: 0x7f0b0096
			public const int cid_position_recycler_view_holder = 2131427478;
			
			// aapt resource value: 0x7f0b0097
			public const int clickable_area_view = 2131427479;
			
			// aapt resource value: 0x7f0b0098
			public const int close_filtered_positions = 2131427480;
			
			// aapt resource value: 0x7f0b0099
			public const int close_filtered_positions_extended = 2131427481;
			
			// aapt resource value: 0x7f0b009a
			public const int close_filtered_positions_form = 2131427482;
			
			// aapt resource value: 0x7f0b009b
			public const int close_filtered_positions_symbol_search = 2131427483;
			
			// aapt resource value: 0x7f0b009c
			public const int close_filtered_positions_symbol_search_input = 2131427484;
			
			// aapt resource value: 0x7f0b009d
			public const int close_filtered_positions_symbol_search_item = 2131427485;
			
			// aapt resource value: 0x7f0b009e
			public const int close_filtered_positions_symbol_search_item_indented = 2131427486;
			
			// aapt resource value: 0x7f0b009f
			public const int color_selection_control = 2131427487;
			
			// aapt resource value: 0x7f0b00a0
			public const int com_facebook_activity_layout = 2131427488;
			
			// aapt resource value: 0x7f0b00a1
			public const int com_facebook_device_auth_dialog_fragment = 2131427489;
			
			// aapt resource value: 0x7f0b00a2
			public const int com_facebook_login_fragment = 2131427490;
			
			// aapt resource value: 0x7f0b00a3
			public const int com_facebook_smart_device_dialog_fragment = 2131427491;
			
			// aapt resource value: 0x7f0b00a4
			public const int confirmation_dialog_fragment = 2131427492;
			
			// aapt resource value: 0x7f0b00a5
			public const int controls_expandable_container = 2131427493;
			
			// aapt resource value: 0x7f0b00a6
			public const int controls_label_size_control = 2131427494;
			
			// aapt resource value: 0x7f0b00a7
			public const int controls_protections_modify_position_protection = 2131427495;
			
			// aapt resource value: 0x7f0b00a8
			public const int controls_protections_modify_position_stop_loss_footer = 2131427496;
			
			// aapt resource value: 0x7f0b00a9
			public const int controls_size = 2131427497;
			
			// aapt resource value: 0x7f0b00aa
			public const int controls_size_new = 2131427498;
			
			// aapt resource value: 0x7f0b00ab
			public const int controls_size_with_expected_margin_control = 2131427499;
			
			// aapt resource value: 0x7f0b00e1
			public const int copying_tab_view = 2131427553;
			
			// aapt resource value: 0x7f0b00ac
			public const int copy_app_view = 2131427500;
			
			// aapt resource value: 0x7f0b00ad
			public const int copy_become_strategy_provider_page = 2131427501;
			
			// aapt resource value: 0x7f0b00ae
			public const int copy_extended_roi_chart_view = 2131427502;
			
			// aapt resource value: 0x7f0b00af
			public const int copy_favorite_strategy_providers_tab = 2131427503;
			
			// aapt resource value: 0x7f0b00b0
			public const int copy_filtered_strategy_providers_tab = 2131427504;
			
			// aapt resource value: 0x7f0b00b1
			public const int copy_follower_add_funds = 2131427505;
			
			// aapt resource value: 0x7f0b00b2
			public const int copy_follower_broker_account_selector_view = 2131427506;
			
			// aapt resource value: 0x7f0b00b3
			public const int copy_follower_broker_view = 2131427507;
			
			// aapt resource value: 0x7f0b00b4
			public const int copy_follower_details_view = 2131427508;
			
			// aapt resource value: 0x7f0b00b5
			public const int copy_follower_email_statements_view = 2131427509;
			
			// aapt resource value: 0x7f0b00b6
			public const int copy_follower_expandable_parent_account_view = 2131427510;
			
			// aapt resource value: 0x7f0b00b7
			public const int copy_follower_list_header = 2131427511;
			
			// aapt resource value: 0x7f0b00b8
			public const int copy_follower_list_item = 2131427512;
			
			// aapt resource value: 0x7f0b00b9
			public const int copy_follower_parent_account_view = 2131427513;
			
			// aapt resource value: 0x7f0b00ba
			public const int copy_follower_performance_alltrades_view = 2131427514;
			
			// aapt resource value: 0x7f0b00bb
			public const int copy_follower_performance_general_view = 2131427515;
			
			// aapt resource value: 0x7f0b00bc
			public const int copy_follower_performance_roi_chart_view = 2131427516;
			
			// aapt resource value: 0x7f0b00bd
			public const int copy_follower_performance_tab = 2131427517;
			
			// aapt resource value: 0x7f0b00be
			public const int copy_follower_remove_funds = 2131427518;
			
			// aapt resource value: 0x7f0b00bf
			public const int copy_follower_restart_copying = 2131427519;
			
			// aapt resource value: 0x7f0b00c0
			public const int copy_follower_selected_parent_account_view = 2131427520;
			
			// aapt resource value: 0x7f0b00c1
			public const int copy_follower_start_copying = 2131427521;
			
			// aapt resource value: 0x7f0b00c2
			public const int copy_follower_start_copying_fees_view = 2131427522;
			
			// aapt resource value: 0x7f0b00c3
			public const int copy_follower_start_copying_warnings_list_item = 2131427523;
			
			// aapt resource value: 0x7f0b00c4
			public const int copy_follower_start_copying_warnings_view = 2131427524;
			
			// aapt resource value: 0x7f0b00c5
			public const int copy_follower_stop_copying = 2131427525;
			
			// aapt resource value: 0x7f0b00c6
			public const int copy_help_button_view = 2131427526;
			
			// aapt resource value: 0x7f0b00c7
			public const int copy_help_view = 2131427527;
			
			// aapt resource value: 0x7f0b00c8
			public const int copy_history_list_footer_template = 2131427528;
			
			// aapt resource value: 0x7f0b00c9
			public const int copy_history_list_header_template = 2131427529;
			
			// aapt resource value: 0x7f0b00ca
			public const int copy_history_list_item_template = 2131427530;
			
			// aapt resource value: 0x7f0b00cb
			public const int copy_history_tab = 2131427531;
			
			// aapt resource value: 0x7f0b00cc
			public const int copy_horizontal_statistic_period_items_view = 2131427532;
			
			// aapt resource value: 0x7f0b00cd
			public const int copy_overview_details_view = 2131427533;
			
			// aapt resource value: 0x7f0b00ce
			public const int copy_provider_title_view = 2131427534;
			
			// aapt resource value: 0x7f0b00cf
			public const int copy_roi_chart_for_list_view = 2131427535;
			
			// aapt resource value: 0x7f0b00d0
			public const int copy_roi_chart_view = 2131427536;
			
			// aapt resource value: 0x7f0b00d1
			public const int copy_set_equity_stop_loss = 2131427537;
			
			// aapt resource value: 0x7f0b00db
			public const int copy_strategy_providers_filter_view = 2131427547;
			
			// aapt resource value: 0x7f0b00dc
			public const int copy_strategy_providers_list_card = 2131427548;
			
			// aapt resource value: 0x7f0b00dd
			public const int copy_strategy_providers_list_deleted_overlay = 2131427549;
			
			// aapt resource value: 0x7f0b00de
			public const int copy_strategy_providers_list_footer = 2131427550;
			
			// aapt resource value: 0x7f0b00df
			public const int copy_strategy_providers_list_item = 2131427551;
			
			// aapt resource value: 0x7f0b00d2
			public const int copy_strategy_provider_description_tab = 2131427538;
			
			// aapt resource value: 0x7f0b00d3
			public const int copy_strategy_provider_details_view = 2131427539;
			
			// aapt resource value: 0x7f0b00d4
			public const int copy_strategy_provider_overview_alltrades_view = 2131427540;
			
			// aapt resource value: 0x7f0b00d5
			public const int copy_strategy_provider_overview_followers_chart_bar_view = 2131427541;
			
			// aapt resource value: 0x7f0b00d6
			public const int copy_strategy_provider_overview_followers_chart_view = 2131427542;
			
			// aapt resource value: 0x7f0b00d7
			public const int copy_strategy_provider_overview_followers_view = 2131427543;
			
			// aapt resource value: 0x7f0b00d8
			public const int copy_strategy_provider_overview_roi_chart_view = 2131427544;
			
			// aapt resource value: 0x7f0b00d9
			public const int copy_strategy_provider_overview_tab = 2131427545;
			
			// aapt resource value: 0x7f0b00da
			public const int copy_strategy_provider_positions_tab = 2131427546;
			
			// aapt resource value: 0x7f0b00e0
			public const int copy_trade_statistic_view = 2131427552;
			
			// aapt resource value: 0x7f0b00e2
			public const int country_code_selector_item = 2131427554;
			
			// aapt resource value: 0x7f0b00e3
			public const int country_code_selector_selected_item = 2131427555;
			
			// aapt resource value: 0x7f0b00e4
			public const int create_cross_broker_account_view = 2131427556;
			
			// aapt resource value: 0x7f0b00e5
			public const int create_demo_account_form_view = 2131427557;
			
			// aapt resource value: 0x7f0b00e6
			public const int create_demo_account_view = 2131427558;
			
			// aapt resource value: 0x7f0b00e7
			public const int create_first_account_in_external_browser_dialog_fragment = 2131427559;
			
			// aapt resource value: 0x7f0b00e8
			public const int create_live_account_form_view = 2131427560;
			
			// aapt resource value: 0x7f0b00e9
			public const int create_live_account_view = 2131427561;
			
			// aapt resource value: 0x7f0b00ea
			public const int create_new_alert_content_view = 2131427562;
			
			// aapt resource value: 0x7f0b00eb
			public const int create_new_alert_view = 2131427563;
			
			// aapt resource value: 0x7f0b00ec
			public const int create_order_main = 2131427564;
			
			// aapt resource value: 0x7f0b00ed
			public const int currency_drop_down_item = 2131427565;
			
			// aapt resource value: 0x7f0b00ee
			public const int currency_selected_item = 2131427566;
			
			// aapt resource value: 0x7f0b00ef
			public const int custom_dialog = 2131427567;
			
			// aapt resource value: 0x7f0b00f0
			public const int deal_details_closing_card = 2131427568;
			
			// aapt resource value: 0x7f0b00f1
			public const int deal_details_info_card_view = 2131427569;
			
			// aapt resource value: 0x7f0b00f2
			public const int deal_details_offsetted_deal_view = 2131427570;
			
			// aapt resource value: 0x7f0b00f3
			public const int deal_details_one_parameter_with_icon = 2131427571;
			
			// aapt resource value: 0x7f0b00f4
			public const int deal_details_price_card_view = 2131427572;
			
			// aapt resource value: 0x7f0b00f5
			public const int deal_details_results_and_fees_card_view = 2131427573;
			
			// aapt resource value: 0x7f0b00f6
			public const int deal_details_symbol_card_view = 2131427574;
			
			// aapt resource value: 0x7f0b00f7
			public const int deal_details_time_card_view = 2131427575;
			
			// aapt resource value: 0x7f0b00f8
			public const int deal_details_total_card_view = 2131427576;
			
			// aapt resource value: 0x7f0b00f9
			public const int deal_details_view = 2131427577;
			
			// aapt resource value: 0x7f0b00fa
			public const int deal_details_volume_card_view = 2131427578;
			
			// aapt resource value: 0x7f0b00fb
			public const int design_bottom_navigation_item = 2131427579;
			
			// aapt resource value: 0x7f0b00fc
			public const int design_bottom_sheet_dialog = 2131427580;
			
			// aapt resource value: 0x7f0b00fd
			public const int design_layout_snackbar = 2131427581;
			
			// aapt resource value: 0x7f0b00fe
			public const int design_layout_snackbar_include = 2131427582;
			
			// aapt resource value: 0x7f0b00ff
			public const int design_layout_tab_icon = 2131427583;
			
			// aapt resource value: 0x7f0b0100
			public const int design_layout_tab_text = 2131427584;
			
			// aapt resource value: 0x7f0b0101
			public const int design_menu_item_action_area = 2131427585;
			
			// aapt resource value: 0x7f0b0102
			public const int design_navigation_item = 2131427586;
			
			// aapt resource value: 0x7f0b0103
			public const int design_navigation_item_header = 2131427587;
			
			// aapt resource value: 0x7f0b0104
			public const int design_navigation_item_separator = 2131427588;
			
			// aapt resource value: 0x7f0b0105
			public const int design_navigation_item_subheader = 2131427589;
			
			// aapt resource value: 0x7f0b0106
			public const int design_navigation_menu = 2131427590;
			
			// aapt resource value: 0x7f0b0107
			public const int design_navigation_menu_item = 2131427591;
			
			// aapt resource value: 0x7f0b0108
			public const int design_text_input_end_icon = 2131427592;
			
			// aapt resource value: 0x7f0b0109
			public const int design_text_input_start_icon = 2131427593;
			
			// aapt resource value: 0x7f0b010a
			public const int details_check_box_tree_item_view = 2131427594;
			
			// aapt resource value: 0x7f0b010b
			public const int dialog_custom_color_picker = 2131427595;
			
			// aapt resource value: 0x7f0b010c
			public const int dialog_custom_title_view = 2131427596;
			
			// aapt resource value: 0x7f0b010d
			public const int dialog_standard_color_picker = 2131427597;
			
			// aapt resource value: 0x7f0b010e
			public const int dispatcher_monitor_view = 2131427598;
			
			// aapt resource value: 0x7f0b010f
			public const int drawable_image_and_text_button = 2131427599;
			
			// aapt resource value: 0x7f0b011b
			public const int drawings_view = 2131427611;
			
			// aapt resource value: 0x7f0b0110
			public const int drawing_setting_color_item_view = 2131427600;
			
			// aapt resource value: 0x7f0b0111
			public const int drawing_setting_color_row_item_view = 2131427601;
			
			// aapt resource value: 0x7f0b0112
			public const int drawing_setting_date_time_item_view = 2131427602;
			
			// aapt resource value: 0x7f0b0113
			public const int drawing_setting_fibonacci_level = 2131427603;
			
			// aapt resource value: 0x7f0b0114
			public const int drawing_setting_header_item_view = 2131427604;
			
			// aapt resource value: 0x7f0b0115
			public const int drawing_setting_integer_item_view = 2131427605;
			
			// aapt resource value: 0x7f0b0116
			public const int drawing_setting_opacity_slider = 2131427606;
			
			// aapt resource value: 0x7f0b0117
			public const int drawing_setting_pips_item_view = 2131427607;
			
			// aapt resource value: 0x7f0b0118
			public const int drawing_setting_price_item_view = 2131427608;
			
			// aapt resource value: 0x7f0b0119
			public const int drawing_setting_switch_item_view = 2131427609;
			
			// aapt resource value: 0x7f0b011a
			public const int drawing_view = 2131427610;
			
			// aapt resource value: 0x7f0b011c
			public const int duplicate_popular_market_watchlist_dialog_fragment = 2131427612;
			
			// aapt resource value: 0x7f0b011d
			public const int editable_spinner = 2131427613;
			
			// aapt resource value: 0x7f0b011e
			public const int email_alert_list_item = 2131427614;
			
			// aapt resource value: 0x7f0b011f
			public const int email_confirmation_view = 2131427615;
			
			// aapt resource value: 0x7f0b0120
			public const int embedded_chart_top_buttons_view = 2131427616;
			
			// aapt resource value: 0x7f0b0121
			public const int empty_layout = 2131427617;
			
			// aapt resource value: 0x7f0b0122
			public const int empty_recycler_view_footer = 2131427618;
			
			// aapt resource value: 0x7f0b0123
			public const int empty_recycler_view_white_footer = 2131427619;
			
			// aapt resource value: 0x7f0b0124
			public const int empty_view = 2131427620;
			
			// aapt resource value: 0x7f0b0125
			public const int entry_price_control = 2131427621;
			
			// aapt resource value: 0x7f0b0126
			public const int eula_dialog_fragment = 2131427622;
			
			// aapt resource value: 0x7f0b0127
			public const int feature_monitor_item_view = 2131427623;
			
			// aapt resource value: 0x7f0b0128
			public const int feature_monitor_list_view = 2131427624;
			
			// aapt resource value: 0x7f0b0129
			public const int final_section_view = 2131427625;
			
			// aapt resource value: 0x7f0b012a
			public const int find_and_add_search_view = 2131427626;
			
			// aapt resource value: 0x7f0b012b
			public const int find_and_add_symbol_tree_asset_class_group_view = 2131427627;
			
			// aapt resource value: 0x7f0b012c
			public const int find_and_add_symbol_tree_category_group_view = 2131427628;
			
			// aapt resource value: 0x7f0b012d
			public const int find_and_add_symbol_tree_item_view = 2131427629;
			
			// aapt resource value: 0x7f0b012e
			public const int find_and_add_symbol_tree_item_view_add = 2131427630;
			
			// aapt resource value: 0x7f0b012f
			public const int find_and_add_symbol_tree_view = 2131427631;
			
			// aapt resource value: 0x7f0b0130
			public const int fluid_on_boarding_ribbon = 2131427632;
			
			// aapt resource value: 0x7f0b0131
			public const int fluid_on_boarding_ribbon_default_state = 2131427633;
			
			// aapt resource value: 0x7f0b0132
			public const int solsato_authentication_view = 2131427634;
			
			// aapt resource value: 0x7f0b0133
			public const int solsato_cid_create_account_view = 2131427635;
			
			// aapt resource value: 0x7f0b0134
			public const int solsato_cid_login_view = 2131427636;
			
			// aapt resource value: 0x7f0b0135
			public const int forgot_password_dialog_fragment = 2131427637;
			
			// aapt resource value: 0x7f0b0136
			public const int fragment_cid_login = 2131427638;
			
			// aapt resource value: 0x7f0b0137
			public const int fragment_cid_signup = 2131427639;
			
			// aapt resource value: 0x7f0b0138
			public const int fragment_elronex_login = 2131427640;
			
			// aapt resource value: 0x7f0b0139
			public const int fragment_market_depth = 2131427641;
			
			// aapt resource value: 0x7f0b0153
			public const int fullscreen_chart_chart_frame_period_favorite_chart_period_view = 2131427667;
			
			// aapt resource value: 0x7f0b0154
			public const int fullscreen_chart_chart_frame_period_footer_view = 2131427668;
			
			// aapt resource value: 0x7f0b013a
			public const int full_screen_chart_bbsp_long_short_target_sheet_view = 2131427642;
			
			// aapt resource value: 0x7f0b013b
			public const int full_screen_chart_bbsp_neutral_target_sheet_view = 2131427643;
			
			// aapt resource value: 0x7f0b013c
			public const int full_screen_chart_chart_frame_period_sheet_view = 2131427644;
			
			// aapt resource value: 0x7f0b013d
			public const int full_screen_chart_create_price_alert_sheet = 2131427645;
			
			// aapt resource value: 0x7f0b013e
			public const int full_screen_chart_crosshair_tools_panel_view = 2131427646;
			
			// aapt resource value: 0x7f0b0143
			public const int full_screen_chart_drawings_sheet_view = 2131427651;
			
			// aapt resource value: 0x7f0b0144
			public const int full_screen_chart_drawings_tools_panel_view = 2131427652;
			
			// aapt resource value: 0x7f0b013f
			public const int full_screen_chart_drawing_coordinates_sheet = 2131427647;
			
			// aapt resource value: 0x7f0b0140
			public const int full_screen_chart_drawing_details_sheet = 2131427648;
			
			// aapt resource value: 0x7f0b0141
			public const int full_screen_chart_drawing_parameter_button = 2131427649;
			
			// aapt resource value: 0x7f0b0142
			public const int full_screen_chart_drawing_sheet_selectable_color = 2131427650;
			
			// aapt resource value: 0x7f0b0145
			public const int full_screen_chart_edit_price_alert_sheet = 2131427653;
			
			// aapt resource value: 0x7f0b0146
			public const int full_screen_chart_indicator_sheet = 2131427654;
			
			// aapt resource value: 0x7f0b0147
			public const int full_screen_chart_main_tools_panel_view = 2131427655;
			
			// aapt resource value: 0x7f0b0148
			public const int full_screen_chart_options_sheet_view = 2131427656;
			
			// aapt resource value: 0x7f0b0149
			public const int full_screen_chart_order_tools_panel_view = 2131427657;
			
			// aapt resource value: 0x7f0b014a
			public const int full_screen_chart_plot_type_sheet_view = 2131427658;
			
			// aapt resource value: 0x7f0b014b
			public const int full_screen_chart_position_tools_panel_view = 2131427659;
			
			// aapt resource value: 0x7f0b014c
			public const int full_screen_chart_price_alerts_tools_panel_view = 2131427660;
			
			// aapt resource value: 0x7f0b014d
			public const int full_screen_chart_sheet_view = 2131427661;
			
			// aapt resource value: 0x7f0b014e
			public const int full_screen_chart_symbol_trade_view = 2131427662;
			
			// aapt resource value: 0x7f0b014f
			public const int full_screen_chart_tools_panel_view = 2131427663;
			
			// aapt resource value: 0x7f0b0150
			public const int full_screen_chart_trading_central_target_sheet_view = 2131427664;
			
			// aapt resource value: 0x7f0b0151
			public const int full_screen_chart_view = 2131427665;
			
			// aapt resource value: 0x7f0b0152
			public const int full_width_combo_box = 2131427666;
			
			// aapt resource value: 0x7f0b0155
			public const int funds_management_deposit_demo_view = 2131427669;
			
			// aapt resource value: 0x7f0b0156
			public const int funds_management_deposit_tab = 2131427670;
			
			// aapt resource value: 0x7f0b0157
			public const int funds_management_live_view = 2131427671;
			
			// aapt resource value: 0x7f0b0158
			public const int funds_management_withdrawal_tab = 2131427672;
			
			// aapt resource value: 0x7f0b0159
			public const int funds_management_withdrawal_tab_content_view = 2131427673;
			
			// aapt resource value: 0x7f0b015a
			public const int header_news_info_item_view = 2131427674;
			
			// aapt resource value: 0x7f0b015b
			public const int history_filter_view = 2131427675;
			
			// aapt resource value: 0x7f0b015c
			public const int history_list_footer_template = 2131427676;
			
			// aapt resource value: 0x7f0b015d
			public const int history_list_header_template = 2131427677;
			
			// aapt resource value: 0x7f0b015e
			public const int history_list_item_template = 2131427678;
			
			// aapt resource value: 0x7f0b015f
			public const int history_tab = 2131427679;
			
			// aapt resource value: 0x7f0b0160
			public const int icon_button = 2131427680;
			
			// aapt resource value: 0x7f0b0161
			public const int image_text_button = 2131427681;
			
			// aapt resource value: 0x7f0b0162
			public const int incrementable_numeric_control = 2131427682;
			
			// aapt resource value: 0x7f0b0163
			public const int info_item_empty_view = 2131427683;
			
			// aapt resource value: 0x7f0b0164
			public const int info_item_position_status_view = 2131427684;
			
			// aapt resource value: 0x7f0b0165
			public const int info_item_title_view = 2131427685;
			
			// aapt resource value: 0x7f0b0166
			public const int info_item_view = 2131427686;
			
			// aapt resource value: 0x7f0b0167
			public const int info_item_with_protection_view = 2131427687;
			
			// aapt resource value: 0x7f0b0168
			public const int info_message = 2131427688;
			
			// aapt resource value: 0x7f0b0169
			public const int inner_browser_view = 2131427689;
			
			// aapt resource value: 0x7f0b016a
			public const int elronex_create_account_view = 2131427690;
			
			// aapt resource value: 0x7f0b016b
			public const int elronex_manage_accounts_view = 2131427691;
			
			// aapt resource value: 0x7f0b016c
			public const int elronex_navigation_header_view = 2131427692;
			
			// aapt resource value: 0x7f0b016d
			public const int elronex_new_deal_ticket = 2131427693;
			
			// aapt resource value: 0x7f0b016e
			public const int elronex_progress_bar = 2131427694;
			
			// aapt resource value: 0x7f0b016f
			public const int elronex_progress_bar_small = 2131427695;
			
			// aapt resource value: 0x7f0b0170
			public const int elronex_quick_deposit_view = 2131427696;
			
			// aapt resource value: 0x7f0b0171
			public const int elronex_reset_password_view = 2131427697;
			
			// aapt resource value: 0x7f0b0172
			public const int elronex_settings_quicktrademode = 2131427698;
			
			// aapt resource value: 0x7f0b0173
			public const int linked_account_header_template = 2131427699;
			
			// aapt resource value: 0x7f0b0174
			public const int linked_account_item_template = 2131427700;
			
			// aapt resource value: 0x7f0b0175
			public const int live_chat_broker_message = 2131427701;
			
			// aapt resource value: 0x7f0b0176
			public const int live_chat_broker_message_content = 2131427702;
			
			// aapt resource value: 0x7f0b0177
			public const int live_chat_message_attachment_view = 2131427703;
			
			// aapt resource value: 0x7f0b0178
			public const int live_chat_page_view = 2131427704;
			
			// aapt resource value: 0x7f0b0179
			public const int live_chat_trader_message = 2131427705;
			
			// aapt resource value: 0x7f0b017a
			public const int live_chat_trader_message_content = 2131427706;
			
			// aapt resource value: 0x7f0b017b
			public const int maintenance_mode_view = 2131427707;
			
			// aapt resource value: 0x7f0b017d
			public const int manage_accounts_view = 2131427709;
			
			// aapt resource value: 0x7f0b017c
			public const int manage_account_item_view = 2131427708;
			
			// aapt resource value: 0x7f0b017e
			public const int market_depth_list_header = 2131427710;
			
			// aapt resource value: 0x7f0b017f
			public const int market_depth_list_item = 2131427711;
			
			// aapt resource value: 0x7f0b0180
			public const int market_range_control = 2131427712;
			
			// aapt resource value: 0x7f0b0181
			public const int material_date_button = 2131427713;
			
			// aapt resource value: 0x7f0b0182
			public const int material_incrementable_numeric_control = 2131427714;
			
			// aapt resource value: 0x7f0b0183
			public const int material_range_slider = 2131427715;
			
			// aapt resource value: 0x7f0b0184
			public const int material_spinner = 2131427716;
			
			// aapt resource value: 0x7f0b0185
			public const int memory_monitor_view = 2131427717;
			
			// aapt resource value: 0x7f0b0186
			public const int memory_report_item_template = 2131427718;
			
			// aapt resource value: 0x7f0b0187
			public const int memory_report_view = 2131427719;
			
			// aapt resource value: 0x7f0b018b
			public const int memory_traffic_report_test_tool_allocations_tab_view = 2131427723;
			
			// aapt resource value: 0x7f0b0188
			public const int memory_traffic_report_test_tool_allocation_by_stack_trace_template = 2131427720;
			
			// aapt resource value: 0x7f0b0189
			public const int memory_traffic_report_test_tool_allocation_details_view = 2131427721;
			
			// aapt resource value: 0x7f0b018a
			public const int memory_traffic_report_test_tool_allocation_template = 2131427722;
			
			// aapt resource value: 0x7f0b018c
			public const int memory_traffic_report_test_tool_unbound_view_models_tab_view = 2131427724;
			
			// aapt resource value: 0x7f0b018d
			public const int menu_navigation_view = 2131427725;
			
			// aapt resource value: 0x7f0b018e
			public const int modify_position_chart_tab_view = 2131427726;
			
			// aapt resource value: 0x7f0b018f
			public const int modify_position_details_tab_view = 2131427727;
			
			// aapt resource value: 0x7f0b0190
			public const int modify_position_main_tab_view = 2131427728;
			
			// aapt resource value: 0x7f0b0191
			public const int modify_position_protect_tab_view = 2131427729;
			
			// aapt resource value: 0x7f0b0192
			public const int mtrl_alert_dialog = 2131427730;
			
			// aapt resource value: 0x7f0b0193
			public const int mtrl_alert_dialog_actions = 2131427731;
			
			// aapt resource value: 0x7f0b0194
			public const int mtrl_alert_dialog_title = 2131427732;
			
			// aapt resource value: 0x7f0b0195
			public const int mtrl_alert_select_dialog_item = 2131427733;
			
			// aapt resource value: 0x7f0b0196
			public const int mtrl_alert_select_dialog_multichoice = 2131427734;
			
			// aapt resource value: 0x7f0b0197
			public const int mtrl_alert_select_dialog_singlechoice = 2131427735;
			
			// aapt resource value: 0x7f0b0198
			public const int mtrl_calendar_day = 2131427736;
			
			// aapt resource value: 0x7f0b019a
			public const int mtrl_calendar_days_of_week = 2131427738;
			
			// aapt resource value: 0x7f0b0199
			public const int mtrl_calendar_day_of_week = 2131427737;
			
			// aapt resource value: 0x7f0b019b
			public const int mtrl_calendar_horizontal = 2131427739;
			
			// aapt resource value: 0x7f0b019c
			public const int mtrl_calendar_month = 2131427740;
			
			// aapt resource value: 0x7f0b019f
			public const int mtrl_calendar_months = 2131427743;
			
			// aapt resource value: 0x7f0b019d
			public const int mtrl_calendar_month_labeled = 2131427741;
			
			// aapt resource value: 0x7f0b019e
			public const int mtrl_calendar_month_navigation = 2131427742;
			
			// aapt resource value: 0x7f0b01a0
			public const int mtrl_calendar_vertical = 2131427744;
			
			// aapt resource value: 0x7f0b01a1
			public const int mtrl_calendar_year = 2131427745;
			
			// aapt resource value: 0x7f0b01a2
			public const int mtrl_layout_snackbar = 2131427746;
			
			// aapt resource value: 0x7f0b01a3
			public const int mtrl_layout_snackbar_include = 2131427747;
			
			// aapt resource value: 0x7f0b01a4
			public const int mtrl_picker_actions = 2131427748;
			
			// aapt resource value: 0x7f0b01a5
			public const int mtrl_picker_dialog = 2131427749;
			
			// aapt resource value: 0x7f0b01a6
			public const int mtrl_picker_fullscreen = 2131427750;
			
			// aapt resource value: 0x7f0b01a7
			public const int mtrl_picker_header_dialog = 2131427751;
			
			// aapt resource value: 0x7f0b01a8
			public const int mtrl_picker_header_fullscreen = 2131427752;
			
			// aapt resource value: 0x7f0b01a9
			public const int mtrl_picker_header_selection_text = 2131427753;
			
			// aapt resource value: 0x7f0b01aa
			public const int mtrl_picker_header_title_text = 2131427754;
			
			// aapt resource value: 0x7f0b01ab
			public const int mtrl_picker_header_toggle = 2131427755;
			
			// aapt resource value: 0x7f0b01ac
			public const int mtrl_picker_text_input_date = 2131427756;
			
			// aapt resource value: 0x7f0b01ad
			public const int mtrl_picker_text_input_date_range = 2131427757;
			
			// aapt resource value: 0x7f0b01ae
			public const int navigation_header_view = 2131427758;
			
			// aapt resource value: 0x7f0b01af
			public const int navigation_menu_divider = 2131427759;
			
			// aapt resource value: 0x7f0b01b0
			public const int navigation_menu_element = 2131427760;
			
			// aapt resource value: 0x7f0b01b1
			public const int navigation_menu_settings_element = 2131427761;
			
			// aapt resource value: 0x7f0b01b9
			public const int news_details_view = 2131427769;
			
			// aapt resource value: 0x7f0b01ba
			public const int news_info_template = 2131427770;
			
			// aapt resource value: 0x7f0b01bb
			public const int news_info_view = 2131427771;
			
			// aapt resource value: 0x7f0b01bc
			public const int news_timeline_view = 2131427772;
			
			// aapt resource value: 0x7f0b01b2
			public const int new_deal_ticket_trade_buttons = 2131427762;
			
			// aapt resource value: 0x7f0b01b3
			public const int new_limit_pending_order = 2131427763;
			
			// aapt resource value: 0x7f0b01b4
			public const int new_market_order = 2131427764;
			
			// aapt resource value: 0x7f0b01b5
			public const int new_market_order_trade_buttons = 2131427765;
			
			// aapt resource value: 0x7f0b01b6
			public const int new_pending_order_trade_buttons = 2131427766;
			
			// aapt resource value: 0x7f0b01b7
			public const int new_stop_limit_pending_order = 2131427767;
			
			// aapt resource value: 0x7f0b01b8
			public const int new_stop_pending_order = 2131427768;
			
			// aapt resource value: 0x7f0b01cf
			public const int notifications_list_aggregated_item = 2131427791;
			
			// aapt resource value: 0x7f0b01d0
			public const int notifications_list_item = 2131427792;
			
			// aapt resource value: 0x7f0b01bd
			public const int notification_action = 2131427773;
			
			// aapt resource value: 0x7f0b01be
			public const int notification_action_tombstone = 2131427774;
			
			// aapt resource value: 0x7f0b01bf
			public const int notification_collapsed = 2131427775;
			
			// aapt resource value: 0x7f0b01c0
			public const int notification_extended = 2131427776;
			
			// aapt resource value: 0x7f0b01c1
			public const int notification_media_action = 2131427777;
			
			// aapt resource value: 0x7f0b01c2
			public const int notification_media_cancel_action = 2131427778;
			
			// aapt resource value: 0x7f0b01c3
			public const int notification_panel_view = 2131427779;
			
			// aapt resource value: 0x7f0b01c4
			public const int notification_template_big_media = 2131427780;
			
			// aapt resource value: 0x7f0b01c5
			public const int notification_template_big_media_custom = 2131427781;
			
			// aapt resource value: 0x7f0b01c6
			public const int notification_template_big_media_narrow = 2131427782;
			
			// aapt resource value: 0x7f0b01c7
			public const int notification_template_big_media_narrow_custom = 2131427783;
			
			// aapt resource value: 0x7f0b01c8
			public const int notification_template_custom_big = 2131427784;
			
			// aapt resource value: 0x7f0b01c9
			public const int notification_template_icon_group = 2131427785;
			
			// aapt resource value: 0x7f0b01ca
			public const int notification_template_lines_media = 2131427786;
			
			// aapt resource value: 0x7f0b01cb
			public const int notification_template_media = 2131427787;
			
			// aapt resource value: 0x7f0b01cc
			public const int notification_template_media_custom = 2131427788;
			
			// aapt resource value: 0x7f0b01cd
			public const int notification_template_part_chronometer = 2131427789;
			
			// aapt resource value: 0x7f0b01ce
			public const int notification_template_part_time = 2131427790;
			
			// aapt resource value: 0x7f0b01d1
			public const int numeric_control = 2131427793;
			
			// aapt resource value: 0x7f0b01d2
			public const int orders_list_footer = 2131427794;
			
			// aapt resource value: 0x7f0b01d3
			public const int orders_list_header = 2131427795;
			
			// aapt resource value: 0x7f0b01d4
			public const int orders_list_item = 2131427796;
			
			// aapt resource value: 0x7f0b01d5
			public const int orders_tab = 2131427797;
			
			// aapt resource value: 0x7f0b01d6
			public const int partner_history_list_header = 2131427798;
			
			// aapt resource value: 0x7f0b01d7
			public const int partner_history_list_item = 2131427799;
			
			// aapt resource value: 0x7f0b01d8
			public const int partner_history_tab = 2131427800;
			
			// aapt resource value: 0x7f0b01dd
			public const int partner_referrals_list_footer = 2131427805;
			
			// aapt resource value: 0x7f0b01de
			public const int partner_referrals_list_header = 2131427806;
			
			// aapt resource value: 0x7f0b01df
			public const int partner_referrals_list_item = 2131427807;
			
			// aapt resource value: 0x7f0b01e0
			public const int partner_referrals_tab = 2131427808;
			
			// aapt resource value: 0x7f0b01d9
			public const int partner_refer_tab_group_volume_item = 2131427801;
			
			// aapt resource value: 0x7f0b01da
			public const int partner_refer_tab_ranks_header = 2131427802;
			
			// aapt resource value: 0x7f0b01db
			public const int partner_refer_tab_ranks_item = 2131427803;
			
			// aapt resource value: 0x7f0b01dc
			public const int partner_refer_tab_view = 2131427804;
			
			// aapt resource value: 0x7f0b01e1
			public const int partner_simple_share_view = 2131427809;
			
			// aapt resource value: 0x7f0b01e4
			public const int partner_transactions_tab = 2131427812;
			
			// aapt resource value: 0x7f0b01e2
			public const int partner_transaction_list_header = 2131427810;
			
			// aapt resource value: 0x7f0b01e3
			public const int partner_transaction_list_item = 2131427811;
			
			// aapt resource value: 0x7f0b01e5
			public const int pending_order_expiry_control = 2131427813;
			
			// aapt resource value: 0x7f0b01e6
			public const int pending_order_modify = 2131427814;
			
			// aapt resource value: 0x7f0b01e7
			public const int performance_monitor_view = 2131427815;
			
			// aapt resource value: 0x7f0b01e8
			public const int period_selector_item = 2131427816;
			
			// aapt resource value: 0x7f0b01e9
			public const int period_selector_tab = 2131427817;
			
			// aapt resource value: 0x7f0b01f0
			public const int positions_list_footer = 2131427824;
			
			// aapt resource value: 0x7f0b01f1
			public const int positions_list_group = 2131427825;
			
			// aapt resource value: 0x7f0b01f2
			public const int positions_list_header = 2131427826;
			
			// aapt resource value: 0x7f0b01f3
			public const int positions_list_item = 2131427827;
			
			// aapt resource value: 0x7f0b01f4
			public const int positions_tab = 2131427828;
			
			// aapt resource value: 0x7f0b01ea
			public const int position_details_additional_info_card_view = 2131427818;
			
			// aapt resource value: 0x7f0b01eb
			public const int position_details_info_card_view = 2131427819;
			
			// aapt resource value: 0x7f0b01ec
			public const int position_details_protections_card_view = 2131427820;
			
			// aapt resource value: 0x7f0b01ed
			public const int position_details_realized_pnl_card_view = 2131427821;
			
			// aapt resource value: 0x7f0b01ee
			public const int position_details_unrealized_pnl_card_view = 2131427822;
			
			// aapt resource value: 0x7f0b01ef
			public const int position_details_view = 2131427823;
			
			// aapt resource value: 0x7f0b01f5
			public const int price_alerts_list_footer = 2131427829;
			
			// aapt resource value: 0x7f0b01f6
			public const int price_alerts_list_header = 2131427830;
			
			// aapt resource value: 0x7f0b01f7
			public const int price_alerts_list_item = 2131427831;
			
			// aapt resource value: 0x7f0b01f8
			public const int price_alerts_tab = 2131427832;
			
			// aapt resource value: 0x7f0b01f9
			public const int profile_agreement_property_view = 2131427833;
			
			// aapt resource value: 0x7f0b01fa
			public const int profile_agreement_property_view_holder = 2131427834;
			
			// aapt resource value: 0x7f0b01fb
			public const int profile_boolean_property_radio_group_view = 2131427835;
			
			// aapt resource value: 0x7f0b01fc
			public const int profile_date_property_view = 2131427836;
			
			// aapt resource value: 0x7f0b01fd
			public const int profile_document_file_view = 2131427837;
			
			// aapt resource value: 0x7f0b01fe
			public const int profile_document_upload_form = 2131427838;
			
			// aapt resource value: 0x7f0b01ff
			public const int profile_document_upload_view = 2131427839;
			
			// aapt resource value: 0x7f0b0200
			public const int profile_editable_section_view = 2131427840;
			
			// aapt resource value: 0x7f0b0201
			public const int profile_list_property_view = 2131427841;
			
			// aapt resource value: 0x7f0b0202
			public const int profile_management_view = 2131427842;
			
			// aapt resource value: 0x7f0b0203
			public const int profile_section_completed_icon = 2131427843;
			
			// aapt resource value: 0x7f0b0204
			public const int profile_section_draft_icon = 2131427844;
			
			// aapt resource value: 0x7f0b0205
			public const int profile_section_error_icon = 2131427845;
			
			// aapt resource value: 0x7f0b0206
			public const int profile_section_icon = 2131427846;
			
			// aapt resource value: 0x7f0b0207
			public const int profile_section_title_text = 2131427847;
			
			// aapt resource value: 0x7f0b0208
			public const int profile_section_warning_icon = 2131427848;
			
			// aapt resource value: 0x7f0b0209
			public const int profile_string_property_view = 2131427849;
			
			// aapt resource value: 0x7f0b020a
			public const int progress_bar = 2131427850;
			
			// aapt resource value: 0x7f0b020b
			public const int progress_bar_small = 2131427851;
			
			// aapt resource value: 0x7f0b020c
			public const int prompt_review_dialog_fragment = 2131427852;
			
			// aapt resource value: 0x7f0b020d
			public const int protection_badge_guaranteedstop = 2131427853;
			
			// aapt resource value: 0x7f0b020e
			public const int protection_control = 2131427854;
			
			// aapt resource value: 0x7f0b020f
			public const int queue_size_view = 2131427855;
			
			// aapt resource value: 0x7f0b0210
			public const int quicktrade_button = 2131427856;
			
			// aapt resource value: 0x7f0b0211
			public const int roi_extremum_view = 2131427857;
			
			// aapt resource value: 0x7f0b0212
			public const int sampling_view = 2131427858;
			
			// aapt resource value: 0x7f0b0213
			public const int search_panel_view = 2131427859;
			
			// aapt resource value: 0x7f0b0214
			public const int select_dialog_item_material = 2131427860;
			
			// aapt resource value: 0x7f0b0215
			public const int select_dialog_multichoice_material = 2131427861;
			
			// aapt resource value: 0x7f0b0216
			public const int select_dialog_singlechoice_material = 2131427862;
			
			// aapt resource value: 0x7f0b0217
			public const int select_investment_dialog_fragment = 2131427863;
			
			// aapt resource value: 0x7f0b0218
			public const int select_investment_dialog_fragment_account_item = 2131427864;
			
			// aapt resource value: 0x7f0b0219
			public const int select_investment_dialog_fragment_broker_item = 2131427865;
			
			// aapt resource value: 0x7f0b021a
			public const int select_language_control = 2131427866;
			
			// aapt resource value: 0x7f0b021b
			public const int select_language_dialog_fragment = 2131427867;
			
			// aapt resource value: 0x7f0b021c
			public const int select_language_dialog_fragment_language_item = 2131427868;
			
			// aapt resource value: 0x7f0b021d
			public const int select_language_drop_down_item = 2131427869;
			
			// aapt resource value: 0x7f0b021e
			public const int select_language_selected_item = 2131427870;
			
			// aapt resource value: 0x7f0b021f
			public const int settings_alerts_device = 2131427871;
			
			// aapt resource value: 0x7f0b0220
			public const int settings_alerts_item = 2131427872;
			
			// aapt resource value: 0x7f0b0221
			public const int settings_alerts_list_header = 2131427873;
			
			// aapt resource value: 0x7f0b0222
			public const int settings_alerts_tab = 2131427874;
			
			// aapt resource value: 0x7f0b0223
			public const int settings_assets = 2131427875;
			
			// aapt resource value: 0x7f0b0224
			public const int settings_general = 2131427876;
			
			// aapt resource value: 0x7f0b0225
			public const int settings_quicktrademode = 2131427877;
			
			// aapt resource value: 0x7f0b0228
			public const int shared_deal_one_parameter_with_icon = 2131427880;
			
			// aapt resource value: 0x7f0b0226
			public const int share_account_dialog_fragment = 2131427878;
			
			// aapt resource value: 0x7f0b0227
			public const int share_deal_view = 2131427879;
			
			// aapt resource value: 0x7f0b0229
			public const int sharing_status_group_item_template = 2131427881;
			
			// aapt resource value: 0x7f0b022a
			public const int sharing_status_group_view_holder = 2131427882;
			
			// aapt resource value: 0x7f0b022b
			public const int short_combo_box = 2131427883;
			
			// aapt resource value: 0x7f0b022c
			public const int show_favorite_timeframes_dialog_fragment = 2131427884;
			
			// aapt resource value: 0x7f0b022d
			public const int show_favorite_timeframes_dialog_fragment_item = 2131427885;
			
			// aapt resource value: 0x7f0b022e
			public const int simple_check_box_tree_item_view = 2131427886;
			
			// aapt resource value: 0x7f0b022f
			public const int size_editable_spinner = 2131427887;
			
			// aapt resource value: 0x7f0b0230
			public const int social_login_buttons_solsato_new_design = 2131427888;
			
			// aapt resource value: 0x7f0b0231
			public const int social_login_buttons_layout_default = 2131427889;
			
			// aapt resource value: 0x7f0b0232
			public const int sort_strategy_providers_dialog_fragment = 2131427890;
			
			// aapt resource value: 0x7f0b0233
			public const int spark_watchlist_list_item = 2131427891;
			
			// aapt resource value: 0x7f0b0234
			public const int spark_watchlist_tab = 2131427892;
			
			// aapt resource value: 0x7f0b0235
			public const int spinner_item = 2131427893;
			
			// aapt resource value: 0x7f0b0236
			public const int spinner_selected_item = 2131427894;
			
			// aapt resource value: 0x7f0b0237
			public const int startup_performance_test_tool_container_events_tab_view = 2131427895;
			
			// aapt resource value: 0x7f0b0238
			public const int startup_performance_test_tool_critical_events_tab_view = 2131427896;
			
			// aapt resource value: 0x7f0b0239
			public const int startup_performance_test_tool_full_log_tab_view = 2131427897;
			
			// aapt resource value: 0x7f0b023a
			public const int startup_performance_test_tool_measure_details_view = 2131427898;
			
			// aapt resource value: 0x7f0b023b
			public const int startup_performance_test_tool_performance_measure_template = 2131427899;
			
			// aapt resource value: 0x7f0b023c
			public const int sticky_button = 2131427900;
			
			// aapt resource value: 0x7f0b023d
			public const int support_simple_spinner_dropdown_item = 2131427901;
			
			// aapt resource value: 0x7f0b023f
			public const int symbol_info_autochartists_card_view = 2131427903;
			
			// aapt resource value: 0x7f0b023e
			public const int symbol_info_autochartist_time_frame_item = 2131427902;
			
			// aapt resource value: 0x7f0b0240
			public const int symbol_info_chart_card_view = 2131427904;
			
			// aapt resource value: 0x7f0b0241
			public const int symbol_info_details_card_view = 2131427905;
			
			// aapt resource value: 0x7f0b0244
			public const int symbol_info_items_header_template = 2131427908;
			
			// aapt resource value: 0x7f0b0242
			public const int symbol_info_item_template = 2131427906;
			
			// aapt resource value: 0x7f0b0243
			public const int symbol_info_item_template_vertical = 2131427907;
			
			// aapt resource value: 0x7f0b0245
			public const int symbol_info_leverage_card_view = 2131427909;
			
			// aapt resource value: 0x7f0b0246
			public const int symbol_info_market_depth_card_view = 2131427910;
			
			// aapt resource value: 0x7f0b0247
			public const int symbol_info_market_hours_card = 2131427911;
			
			// aapt resource value: 0x7f0b0248
			public const int symbol_info_market_hours_futures_row = 2131427912;
			
			// aapt resource value: 0x7f0b0249
			public const int symbol_info_market_hours_holiday_row = 2131427913;
			
			// aapt resource value: 0x7f0b024a
			public const int symbol_info_market_hours_trading_interval_row = 2131427914;
			
			// aapt resource value: 0x7f0b024b
			public const int symbol_info_news_card_view = 2131427915;
			
			// aapt resource value: 0x7f0b024c
			public const int symbol_info_sentiments_card_view = 2131427916;
			
			// aapt resource value: 0x7f0b024d
			public const int symbol_info_trade_statistics_card_view = 2131427917;
			
			// aapt resource value: 0x7f0b024e
			public const int symbol_overview_cards_except_main = 2131427918;
			
			// aapt resource value: 0x7f0b024f
			public const int symbol_overview_main = 2131427919;
			
			// aapt resource value: 0x7f0b0250
			public const int symbol_overview_quick_trade_main_card_view = 2131427920;
			
			// aapt resource value: 0x7f0b0251
			public const int symbol_overview_quick_trade_main_tab = 2131427921;
			
			// aapt resource value: 0x7f0b0252
			public const int symbol_overview_regular_trade_main_card_view = 2131427922;
			
			// aapt resource value: 0x7f0b0253
			public const int symbol_overview_regular_trade_main_tab = 2131427923;
			
			// aapt resource value: 0x7f0b0254
			public const int symbol_overview_symbol_description_card_view = 2131427924;
			
			// aapt resource value: 0x7f0b0255
			public const int symbol_overview_symbol_description_html = 2131427925;
			
			// aapt resource value: 0x7f0b0256
			public const int symbol_protection_control = 2131427926;
			
			// aapt resource value: 0x7f0b0257
			public const int symbol_selector_combobox_item_template = 2131427927;
			
			// aapt resource value: 0x7f0b0258
			public const int symbol_selector_combobox_template = 2131427928;
			
			// aapt resource value: 0x7f0b0259
			public const int symbol_selector_item = 2131427929;
			
			// aapt resource value: 0x7f0b025a
			public const int symbol_selector_selected_item = 2131427930;
			
			// aapt resource value: 0x7f0b025b
			public const int symbol_status_message_view = 2131427931;
			
			// aapt resource value: 0x7f0b025c
			public const int symbol_trade_buttons_container = 2131427932;
			
			// aapt resource value: 0x7f0b025d
			public const int symbol_trade_header_view = 2131427933;
			
			// aapt resource value: 0x7f0b025e
			public const int symbol_trade_pending_order = 2131427934;
			
			// aapt resource value: 0x7f0b025f
			public const int symbol_trade_view = 2131427935;
			
			// aapt resource value: 0x7f0b0260
			public const int symbol_trade_view_quicktrade_buttons = 2131427936;
			
			// aapt resource value: 0x7f0b0261
			public const int symbol_trade_view_quicktrade_buttons_content = 2131427937;
			
			// aapt resource value: 0x7f0b0262
			public const int symbol_trade_view_trade_buttons = 2131427938;
			
			// aapt resource value: 0x7f0b0263
			public const int symbol_trade_view_trade_buttons_content = 2131427939;
			
			// aapt resource value: 0x7f0b0264
			public const int table_header_item_with_sorting_icon = 2131427940;
			
			// aapt resource value: 0x7f0b0265
			public const int tabs_item = 2131427941;
			
			// aapt resource value: 0x7f0b0266
			public const int tabs_line = 2131427942;
			
			// aapt resource value: 0x7f0b0267
			public const int target_settings_view = 2131427943;
			
			// aapt resource value: 0x7f0b0268
			public const int target_trade_view = 2131427944;
			
			// aapt resource value: 0x7f0b0269
			public const int test_action_chip = 2131427945;
			
			// aapt resource value: 0x7f0b026a
			public const int test_chip_zero_corner_radius = 2131427946;
			
			// aapt resource value: 0x7f0b026b
			public const int test_design_checkbox = 2131427947;
			
			// aapt resource value: 0x7f0b026c
			public const int test_design_radiobutton = 2131427948;
			
			// aapt resource value: 0x7f0b026d
			public const int test_reflow_chipgroup = 2131427949;
			
			// aapt resource value: 0x7f0b026e
			public const int test_toolbar = 2131427950;
			
			// aapt resource value: 0x7f0b026f
			public const int test_toolbar_custom_background = 2131427951;
			
			// aapt resource value: 0x7f0b0270
			public const int test_toolbar_elevation = 2131427952;
			
			// aapt resource value: 0x7f0b0271
			public const int test_toolbar_surface = 2131427953;
			
			// aapt resource value: 0x7f0b0276
			public const int text_view_without_line_height = 2131427958;
			
			// aapt resource value: 0x7f0b0272
			public const int text_view_with_line_height_from_appearance = 2131427954;
			
			// aapt resource value: 0x7f0b0273
			public const int text_view_with_line_height_from_layout = 2131427955;
			
			// aapt resource value: 0x7f0b0274
			public const int text_view_with_line_height_from_style = 2131427956;
			
			// aapt resource value: 0x7f0b0275
			public const int text_view_with_theme_line_height = 2131427957;
			
			// aapt resource value: 0x7f0b0277
			public const int text_with_title_view = 2131427959;
			
			// aapt resource value: 0x7f0b0278
			public const int toolbar_menu_item_with_title_template = 2131427960;
			
			// aapt resource value: 0x7f0b0279
			public const int trade_button = 2131427961;
			
			// aapt resource value: 0x7f0b027a
			public const int trade_button_without_trend_direction = 2131427962;
			
			// aapt resource value: 0x7f0b027c
			public const int trading_accounts_view = 2131427964;
			
			// aapt resource value: 0x7f0b027b
			public const int trading_account_view_holder = 2131427963;
			
			// aapt resource value: 0x7f0b027d
			public const int trading_central_line_level_view = 2131427965;
			
			// aapt resource value: 0x7f0b027e
			public const int trading_central_target_details_view = 2131427966;
			
			// aapt resource value: 0x7f0b027f
			public const int trading_central_target_level_view = 2131427967;
			
			// aapt resource value: 0x7f0b0280
			public const int trading_side_column_header = 2131427968;
			
			// aapt resource value: 0x7f0b0281
			public const int transactions_list_footer_template = 2131427969;
			
			// aapt resource value: 0x7f0b0282
			public const int transactions_list_header_template = 2131427970;
			
			// aapt resource value: 0x7f0b0283
			public const int transactions_list_item_template = 2131427971;
			
			// aapt resource value: 0x7f0b0284
			public const int transactions_tab = 2131427972;
			
			// aapt resource value: 0x7f0b0285
			public const int tutorial_start_step_view = 2131427973;
			
			// aapt resource value: 0x7f0b0286
			public const int tutorial_step_view = 2131427974;
			
			// aapt resource value: 0x7f0b0287
			public const int tutorial_view = 2131427975;
			
			// aapt resource value: 0x7f0b0288
			public const int two_side_percentage_indicator_control = 2131427976;
			
			// aapt resource value: 0x7f0b0289
			public const int two_side_switch = 2131427977;
			
			// aapt resource value: 0x7f0b028a
			public const int view_tabs = 2131427978;
			
			// aapt resource value: 0x7f0b028b
			public const int view_tabs_with_progress = 2131427979;
			
			// aapt resource value: 0x7f0b028c
			public const int watchlist_edit_view = 2131427980;
			
			// aapt resource value: 0x7f0b028d
			public const int watchlist_item_template_add_new = 2131427981;
			
			// aapt resource value: 0x7f0b028e
			public const int watchlist_item_template_dropdown = 2131427982;
			
			// aapt resource value: 0x7f0b028f
			public const int watchlist_item_template_selected = 2131427983;
			
			// aapt resource value: 0x7f0b0290
			public const int watchlist_list_footer = 2131427984;
			
			// aapt resource value: 0x7f0b0291
			public const int watchlist_list_header = 2131427985;
			
			// aapt resource value: 0x7f0b0292
			public const int watchlist_list_item_edit = 2131427986;
			
			// aapt resource value: 0x7f0b0293
			public const int webview_signin = 2131427987;
		}
	}
}
#pragma warning restore 1591
