/*
 * Builds an IMGUI admin menu: a draggable main window with one toggle per feature panel, and each
 * panel can show its own child windows. Each OnGUI pass first re-anchors open panels and children
 * to the right of the main window, then draws every visible window with GUI.Window, handing its
 * body to a draw method in a feature window class. Layout rects, visibility flags and adjustable
 * heights are static, so those classes can open or resize windows by writing them. Update handles
 * two hotkeys and drains the message queue. ResetUIState closes everything on a switch, and
 * OnServerReadyAfterSwitch reopens the menu once afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using AdminHelperUI_Plus.Data;
using AdminHelperUI_Plus.API;
using AdminHelperUI_Plus.UI.ManageWindows;
using AdminHelperUI_Plus.UI.CastleWindows;
using AdminHelperUI_Plus.UI.DropItemWindows;
using AdminHelperUI_Plus.UI.ItemWindows;
using AdminHelperUI_Plus.UI.MonsterSpawnerWindows;
using AdminHelperUI_Plus.UI.ServantWindows;
using AdminHelperUI_Plus.UI.StatusAdjustWindows;
using AdminHelperUI_Plus.UI.HotKeyWindows;
using AdminHelperUI_Plus.UI.TeleportWindows;
using AdminHelperUI_Plus.UI.WarEventWindows;
using UnityEngine;
using Unity.Mathematics;
using Engine.Console;
using ProjectM;

namespace AdminHelperUI_Plus.UI
{
    /// <summary>
    /// Unity component whose OnGUI and Update callbacks do the drawing and input work. All of its
    /// fields are static or constant, so any instance and any other class share one set of windows,
    /// flags and sizes.
    /// </summary>
    public class AdminHelpUIMenu : MonoBehaviour
    {
        #region 窗口 ID 常量定义
        /// <summary>
        /// Unity's immediate-mode GUI tracks each window by the ID passed to GUI.Window, so these
        /// IDs must all differ, and currently they do. Child IDs mostly extend their panel's ID
        /// with one more digit: for example 10011 is the management panel and 100111 to 100119 are
        /// its children.
        /// </summary>
        private const int MAIN_WINDOW_ID = 1001;
        /// <summary>
        /// The management panel's children use IDs 100111 to 100120, and all of them are drawn only
        /// while this panel's flag is set.
        /// </summary>
        private const int MANAGE_WINDOW_ID = 10011;
        private const int BAN_USER_WINDOW_ID = 100111;
        private const int KICK_USER_WINDOW_ID = 100112;
        private const int JOIN_CLAN_WINDOW_ID = 100113;
        private const int DELETE_USER_WINDOW_ID = 100114;
        private const int SWAP_PLAYERS_WINDOW_ID = 100115;
        private const int PLAYER_INFO_WINDOW_ID = 100116;
        private const int UNLOCK_WINDOW_ID = 100117;
        private const int KILL_USER_WINDOW_ID = 100118;
        private const int REVIVE_USER_WINDOW_ID = 100119;
        private const int REVEAL_MAP_WINDOW_ID = 100120;
        private const int CASTLE_WINDOW_ID = 10012;
        private const int DROP_ITEM_WINDOW_ID = 10018;
        private const int ITEM_SPAWNER_WINDOW_ID = 10013;
        private const int SPAWNER_SETTER_WINDOW_ID = 100131;
        private const int INGREDIENT_SPAWNER_WINDOW_ID = 100132;
        private const int MIXT_BLOOD_WINDOW_ID = 100133;
        private const int WEAPON_SPAWNER_WINDOW_ID = 100134;
        private const int JEWELRY_WINDOW_ID = 100135;
        private const int SPAWNER_GUID_WINDOW_ID = 100136;
        private const int SPAWNER_BLOODPOTION_WINDOW_ID = 100137;
        /// <summary>
        /// The monster spawner panel's children follow the same scheme, using 100191 to 100193.
        /// </summary>
        private const int MONSTER_SPAWNER_WINDOW_ID = 10019;
        private const int MONSTER_WINDOW_ID = 100191;
        private const int VBLOOD_WINDOW_ID = 100192;
        private const int SPAWNER_HORSE_WINDOW_ID = 100193;
        /// <summary>
        /// The servant panel's children use 100201 to 100209, covering both the servant popups and
        /// the two prisoner windows.
        /// </summary>
        private const int SERVANT_WINDOW_ID = 10020;
        private const int CONVERT_RECT_ID = 100201;
        private const int PERFECT_RECT_ID = 100202;
        private const int ADD_RECT_ID = 100203;
        private const int CHANGE_RECT_ID = 100204;
        private const int HEAL_RECT_ID = 100205;
        private const int REVIVE_RECT_ID = 100206;
        private const int COMPLETEMISSION_RECT_ID = 100207;
        private const int PRISONER_GRUEL_WINDOW_ID = 100208;
        private const int PRISONER_GRUEL_TRANSFORM_WINDOW_ID = 100209;
        /// <summary>
        /// The status adjust panel's children use 100141 to 100149, which lie between the item and
        /// hotkey panel numbers but stay distinct from both.
        /// </summary>
        private const int STATUS_ADJUST_WINDOW_ID = 10014;
        private const int REPAIR_USER_WINDOW_ID = 100143;
        private const int BREAK_USER_WINDOW_ID = 100144;
        private const int BLOOD_TYPE_WINDOW_ID = 100141;
        private const int QUEST_USER_WINDOW_ID = 100142;
        private const int RESET_COOLDOWN_WINDOW_ID = 100145;
        private const int USER_GOD_MODE_WINDOW_ID = 100146;
        private const int SPECTATE_USER_WINDOW_ID = 100147;
        private const int OPERATE_USER_STATUS_WINDOW_ID = 100148;
        private const int CLEAR_USER_STATUS_WINDOW_ID = 100149;
        private const int HOTKEY_WINDOW_ID = 10015;
        private const int TELEPORT_WINDOW_ID = 10016;
        private const int WAYPOINT_WINDOW_ID = 100161;
        private const int TELEPORT_USER_WINDOW_ID = 100162;
        private const int USER_TELEPORT_WINDOW_ID = 100163;
        private const int WAR_EVENT_WINDOW_ID = 17;
        #endregion

        #region 窗口尺寸常量定义
        // 窗口间距
        private const float WINDOW_SPACING = 10f;
        // 主面板尺寸
        private const float MAIN_WINDOW_WIDTH = 180f;
        /// <summary>
        /// The main window height also sets how much room the FlexibleSpace in DrawWindow has,
        /// which pushes the credits box and Close button to the bottom.
        /// </summary>
        private const float MAIN_WINDOW_HEIGHT = 720f;
        // 功能管理面板尺寸
        private const float MANAGE_WINDOW_WIDTH = 200f;
        /// <summary>
        /// The management panel's width sets where its children start: with the main window at its
        /// default place, 210 + 200 + 10 = 420. Several child rects below also use these two
        /// constants as their starting size, and OnGUI later replaces that size with the user-list
        /// size.
        /// </summary>
        private const float MANAGE_WINDOW_HEIGHT = 800f;
        // 城堡管理窗口尺寸
        private const float CASTLE_WINDOW_WIDTH = 200f;
        private const float CASTLE_WINDOW_HEIGHT = 500f;
        // 掉落物品管理窗口尺寸
        private const float DROP_ITEM_WINDOW_WIDTH = 350f;
        private const float DROP_ITEM_WINDOW_HEIGHT = 310f;
        // 物品管理窗口尺寸
        private const float ITEM_SPAWNER_WINDOW_WIDTH = 200f;
        private const float ITEM_SPAWNER_WINDOW_HEIGHT = 420f;
        // 状态调整窗口尺寸
        private const float STATUS_ADJUST_WINDOW_WIDTH = 200f;
        private const float STATUS_ADJUST_WINDOW_HEIGHT = 680f;
        // 快捷键窗口尺寸
        private const float HOTKEY_WINDOW_WIDTH = 200f;
        private const float HOTKEY_WINDOW_HEIGHT = 565f;
        // 血族类型窗口
        private const float BLOOD_TYPE_WINDOW_WIDTH = 180f;
        private const float BLOOD_TYPE_WINDOW_HEIGHT = 465f;
        // 传送功能面板尺寸
        private const float TELEPORT_WINDOW_WIDTH = 200f;
        // 入侵事件窗口尺寸
        private const float WAR_EVENT_WINDOW_WIDTH = 500f;
        // 传送点窗口尺寸
        private const float WAYPOINT_WINDOW_WIDTH = 320f;
        private const float WAYPOINT_WINDOW_HEIGHT = 680f;
        // 设置官方预设物资窗口
        private const float SPAWNER_SETTER_WINDOW_WIDTH = 200f;
        // 生成官方预设物资窗口
        private const float INGREDIENT_SPAWNER_WINDOW_WIDTH = 200f;
        // 生成怪物窗口
        private const float MONSTER_WINDOW_WIDTH = 200f;
        // 生成BOSS窗口
        private const float VBLOOD_WINDOW_WIDTH = 200f;
        private const float VBLOOD_WINDOW_HEIGHT = 800f;
        // 生成马窗口
        private const float SPAWNER_HORSE_WINDOW_WIDTH = 600f;
        private const float SPAWNER_HORSE_WINDOW_HEIGHT = 180f;
        // 生成混合血瓶窗口
        private const float MIXT_BLOOD_WINDOW_WIDTH = 800f;
        // 生成指定词条武器
        private const float WEAPON_SPAWNER_WINDOW_WIDTH = 800f;
        // 生成指定词条珠宝
        private const float JEWELRY_WINDOW_WIDTH = 850f;
        // 生成指定GUID的物品
        private const float SPAWNER_GUID_WINDOW_WIDTH = 540f;
        private const float SPAWNER_GUID_WINDOW_HEIGHT = 200f;
        // 生成血质血瓶
        private const float SPAWNER_BLOODPOTION_WINDOW_WIDTH = 700f;
        // 交换玩家位置窗口
        private const float SWAP_PLAYERS_WINDOW_WIDTH = 600f;
        // 玩家状态操作窗口
        private const float OPERATE_USER_STATUS_WINDOW_WIDTH = 800f;
        // 生成怪物面板尺寸
        private const float MONSTER_SPAWNER_WINDOW_WIDTH = 200f;
        private const float MONSTER_SPAWNER_WINDOW_HEIGHT = 260f;
        // 仆从管理窗口尺寸
        private const float SERVANT_WINDOW_WIDTH = 200f;
        private const float SERVANT_WINDOW_HEIGHT = 630f;
        // 转换仆从窗口尺寸
        private const float CONVERT_RECT_WIDTH = 180f;
        private const float CONVERT_RECT_HEIGHT = 220f;
        // 设置完美状态窗口尺寸
        private const float PERFECT_RECT_WIDTH = 180f;
        private const float PERFECT_RECT_HEIGHT = 220f;
        // 添加技能窗口尺寸
        private const float ADD_RECT_WIDTH = 180f;
        private const float ADD_RECT_HEIGHT = 330f;
        // 变更技能窗口尺寸
        private const float CHANGE_RECT_WIDTH = 180f;
        private const float CHANGE_RECT_HEIGHT = 330f;
        // 仆从治疗窗口尺寸
        private const float HEAL_RECT_WIDTH = 180f;
        private const float HEAL_RECT_HEIGHT = 220f;
        // 仆从复活窗口尺寸
        private const float REVIVE_RECT_WIDTH = 180f;
        private const float REVIVE_RECT_HEIGHT = 220f;
        // 仆从完成工作窗口尺寸
        private const float COMPLETEMISSION_RECT_WIDTH = 180f;
        private const float COMPLETEMISSION_RECT_HEIGHT = 220f;
        // 设置囚犯变异窗口
        private const float PRISONER_GRUEL_WINDOW_WIDTH = 450f;
        private const float PRISONER_GRUEL_WINDOW_HEIGHT = 400f;
        // 设置囚犯变异转化窗口
        private const float PRISONER_GRUEL_TRANSFORM_WINDOW_WIDTH = 600f;
        private const float PRISONER_GRUEL_TRANSFORM_WINDOW_HEIGHT = 130f;
        #endregion

        #region 主窗口与子窗口布局变量
        /// <summary>
        /// GUI.Window returns this rect moved when the user drags the main window. Every anchored
        /// panel and child is recomputed from its x, y and width before each draw. Example at the
        /// default position: a panel starts at 20 + 180 + 10 = 210.
        /// </summary>
        private static Rect _windowRect = new(20f, 20f, MAIN_WINDOW_WIDTH, MAIN_WINDOW_HEIGHT);
        /// <summary>
        /// Panel rects start next to the main window. While their panel is shown,
        /// UpdateChildWindowPositions rebuilds them each pass with the fixed panel sizes, so
        /// dragging a panel only holds until the next GUI event.
        /// </summary>
        private static Rect _manageRect = new(
           _windowRect.x + MAIN_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           MANAGE_WINDOW_WIDTH,
           MANAGE_WINDOW_HEIGHT);
        private static Rect _castleRect = new(
           _windowRect.x + MAIN_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           CASTLE_WINDOW_WIDTH,
           CASTLE_WINDOW_HEIGHT);
        private static Rect _itemRect = new(
            _windowRect.x + MAIN_WINDOW_WIDTH + WINDOW_SPACING,
            _windowRect.y,
            ITEM_SPAWNER_WINDOW_WIDTH,
            ITEM_SPAWNER_WINDOW_HEIGHT);
        private static Rect _statusAdjustRect = new(
           _windowRect.x + MAIN_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           STATUS_ADJUST_WINDOW_WIDTH,
           STATUS_ADJUST_WINDOW_HEIGHT);
        private static Rect _hotKeyRect = new(
           _windowRect.x + MAIN_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           HOTKEY_WINDOW_WIDTH,
           HOTKEY_WINDOW_HEIGHT);
        /// <summary>
        /// The height comes from TeleportWindowHeight. While the panel is open, the positioning
        /// pass rebuilds this rect from that field every time, so other code can resize the panel
        /// by writing the public field.
        /// </summary>
        private static Rect _teleportRect = new(
           _windowRect.x + MAIN_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           TELEPORT_WINDOW_WIDTH,
           TeleportWindowHeight);
        /// <summary>
        /// The war event panel takes its height from warEventWindowHeight. That height is reapplied
        /// both in the positioning pass and right after the window is drawn.
        /// </summary>
        private static Rect _warEventRect = new(
           _windowRect.x + MAIN_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           WAR_EVENT_WINDOW_WIDTH,
           warEventWindowHeight)
        {
            height = warEventWindowHeight
        };
        private static Rect _dropItemRect = new(
           _windowRect.x + MAIN_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           DROP_ITEM_WINDOW_WIDTH,
           DROP_ITEM_WINDOW_HEIGHT);
        private static Rect _monsterSpawnerRect = new(
           _windowRect.x + MAIN_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           MONSTER_SPAWNER_WINDOW_WIDTH,
           MONSTER_SPAWNER_WINDOW_HEIGHT);
        private static Rect _servantRect = new(
           _windowRect.x + MAIN_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           SERVANT_WINDOW_WIDTH,
           SERVANT_WINDOW_HEIGHT);

        //主窗口开关定义
        public static bool Manage_UI_Show = false;
        public static bool Castle_UI_Show = false;
        public static bool ItemSpawner_UI_Show = false;
        public static bool StatusAdjust_UI_Show = false;
        public static bool HotKey_UI_Show = false;
        public static bool Teleport_UI_Show = false;
        public static bool WarEvent_UI_Show = false;
        public static bool DropItem_UI_Show = false;
        public static bool Monster_Spawner_UI_Show = false;
        public static bool Servant_UI_Show = false;
        #endregion

        #region 功能管理与子窗口布局变量

        // 功能管理子窗口布局
        private static Rect _BanUserWindow = new(
            _manageRect.x + MANAGE_WINDOW_WIDTH + WINDOW_SPACING,
            _windowRect.y,
            MANAGE_WINDOW_WIDTH,
            MANAGE_WINDOW_HEIGHT);
        private static Rect _KickUserWindow = new(
           _manageRect.x + MANAGE_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           MANAGE_WINDOW_WIDTH,
           MANAGE_WINDOW_HEIGHT);
        private static Rect _JoinClanWindow = new(
           _manageRect.x + MANAGE_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           MANAGE_WINDOW_WIDTH,
           MANAGE_WINDOW_HEIGHT);
        private static Rect _DeleteUserWindow = new(
           _manageRect.x + MANAGE_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           MANAGE_WINDOW_WIDTH,
           MANAGE_WINDOW_HEIGHT);
        /// <summary>
        /// The initial height is read once from CalculateUserWindowSize.WindowSize() when the class
        /// is initialized. OnGUI then resizes this window on every draw to
        /// SWAP_PLAYERS_WINDOW_WIDTH by Swap_players_window_height.
        /// </summary>
        private static Rect _SwapPlayersWindow = new(
           _manageRect.x + MANAGE_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           SWAP_PLAYERS_WINDOW_WIDTH,
           CalculateUserWindowSize.WindowSize().y);
        private static Rect _QuestUserWindow = new(
           _manageRect.x + MANAGE_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           MANAGE_WINDOW_WIDTH,
           MANAGE_WINDOW_HEIGHT);
        private static Rect _BloodTypeWindow = new(
            _manageRect.x + MANAGE_WINDOW_WIDTH + WINDOW_SPACING,
            _windowRect.y,
           BLOOD_TYPE_WINDOW_WIDTH,
           BLOOD_TYPE_WINDOW_HEIGHT);
        /// <summary>
        /// The waypoint window sits to the right of the teleport panel, at panel x + panel width +
        /// spacing, and keeps a fixed 320 by 680 size.
        /// </summary>
        private static Rect _WayPointWindow = new(
           _teleportRect.x + TELEPORT_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           WAYPOINT_WINDOW_WIDTH,
           WAYPOINT_WINDOW_HEIGHT);
        /// <summary>
        /// Item spawner children are anchored to the item panel in the same way. The ones sized
        /// from public height fields pick up changes to those fields on the next positioning pass.
        /// </summary>
        private static Rect _SpawnerSetterWindow = new(
           _itemRect.x + ITEM_SPAWNER_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           SPAWNER_SETTER_WINDOW_WIDTH,
           SpawnerSetterWindowHeight);
        private static Rect _TeleportUserWindow = new(
           _manageRect.x + MANAGE_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           MANAGE_WINDOW_WIDTH,
           MANAGE_WINDOW_HEIGHT);
        private static Rect _UserTeleportWindow = new(
           _manageRect.x + MANAGE_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           MANAGE_WINDOW_WIDTH,
           MANAGE_WINDOW_HEIGHT);
        private static Rect _IngredientWindow = new(
           _itemRect.x + ITEM_SPAWNER_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           INGREDIENT_SPAWNER_WINDOW_WIDTH,
           IngredientSpawnerWindowHeight);
        private static Rect _MixtBloodWindow = new(
           _itemRect.x + ITEM_SPAWNER_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           MIXT_BLOOD_WINDOW_WIDTH,
           mixtBloodWindowHeight);
        private static Rect _WeaponSpawnerWindow = new(
           _itemRect.x + ITEM_SPAWNER_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           WEAPON_SPAWNER_WINDOW_WIDTH,
           weaponSpawnerWindowHeight);
        private static Rect _JewelryWindow = new(
           _itemRect.x + ITEM_SPAWNER_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           JEWELRY_WINDOW_WIDTH,
           jewelryWindowHeight);
        /// <summary>
        /// These rects have no initializer and start as all zeros. They still get usable values
        /// before any draw: the positioning pass sets x and y first, then OnGUI sets the size from
        /// CalculateUserWindowSize. The one exception is the status-operation window, whose size
        /// the positioning pass sets from OPERATE_USER_STATUS_WINDOW_WIDTH and
        /// Operate_user_status_window_height.
        /// </summary>
        private static Rect _PlayerInfoWindow;
        private static Rect _UnlockWindow;
        private static Rect _KillUserWindow;
        private static Rect _ReviveWindow;
        private static Rect _RevealMapWindow;
        private static Rect _RepairUserWindow;
        private static Rect _BreakUserWindow;
        private static Rect _ResetCooldownWindow;
        private static Rect _UserGodModeWindow;
        private static Rect _SpectateUserWindow;
        private static Rect _OperateUserStatusWindow;
        private static Rect _ClearUserStatusWindow;
        /// <summary>
        /// The GUID spawner window keeps a fixed 540 by 200 size and is re-anchored beside the item
        /// panel like its siblings.
        /// </summary>
        private static Rect _SpawnerGUIDWindow = new(
           _itemRect.x + ITEM_SPAWNER_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           SPAWNER_GUID_WINDOW_WIDTH,
           SPAWNER_GUID_WINDOW_HEIGHT);
        private static Rect _SpawnerBloodpotionWindow = new(
           _itemRect.x + ITEM_SPAWNER_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           SPAWNER_BLOODPOTION_WINDOW_WIDTH,
           spawnerBloodPotionWindowHeight);
        /// <summary>
        /// Monster spawner children are anchored to the monster panel. With the defaults their x is
        /// 210 + 200 + 10 = 420.
        /// </summary>
        private static Rect _MonsterWindow = new(
           _monsterSpawnerRect.x + MONSTER_SPAWNER_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           MONSTER_WINDOW_WIDTH,
           MonsterWindowHeight);
        private static Rect _VBloodWindow = new(
           _monsterSpawnerRect.x + MONSTER_SPAWNER_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           VBLOOD_WINDOW_WIDTH,
           VBLOOD_WINDOW_HEIGHT);
        private static Rect _SpawnerHorseWindow = new(
           _monsterSpawnerRect.x + MONSTER_SPAWNER_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           SPAWNER_HORSE_WINDOW_WIDTH,
           SPAWNER_HORSE_WINDOW_HEIGHT);
        /// <summary>
        /// The prisoner windows are anchored to the servant panel and re-placed on every pass,
        /// unlike the servant popup rects that follow.
        /// </summary>
        private static Rect _PrisonerGruelWindow = new(
           _servantRect.x + SERVANT_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           PRISONER_GRUEL_WINDOW_WIDTH,
           PRISONER_GRUEL_WINDOW_HEIGHT);
        private static Rect _PrisonerGruelTransformWindow = new(
           _servantRect.x + SERVANT_WINDOW_WIDTH + WINDOW_SPACING,
           _windowRect.y,
           PRISONER_GRUEL_TRANSFORM_WINDOW_WIDTH,
           PRISONER_GRUEL_TRANSFORM_WINDOW_HEIGHT);

        // 转换仆从窗口
        private static Rect _ConvertRect = new(
            420f,
            20f,
            CONVERT_RECT_WIDTH,
            CONVERT_RECT_HEIGHT);
        // 完美仆从窗口
        private static Rect _PerfectRect = new(
               420f,
               20f,
               PERFECT_RECT_WIDTH,
               PERFECT_RECT_HEIGHT);
        // 获取技能窗口
        private static Rect _AddRect = new(
               420f,
               20f,
               ADD_RECT_WIDTH,
               ADD_RECT_HEIGHT);
        // 变更技能窗口
        private static Rect _ChangeRect = new(
               420f,
               20f,
               CHANGE_RECT_WIDTH,
               CHANGE_RECT_HEIGHT);
        // 治疗仆从窗口
        private static Rect _HealRect = new(
               420f,
               20f,
               HEAL_RECT_WIDTH,
               HEAL_RECT_HEIGHT);
        // 复活仆从窗口
        private static Rect _ReviveRect = new(
               420f,
               20f,
               REVIVE_RECT_WIDTH,
               REVIVE_RECT_HEIGHT);
        // 完成工作窗口
        private static Rect _CompletemissionRect = new(
               420f,
               20f,
               COMPLETEMISSION_RECT_WIDTH,
               COMPLETEMISSION_RECT_HEIGHT);

        /// <summary>
        /// These heights are read by the positioning pass and are public, so feature window classes
        /// can change a window's height at run time. ResetUIState writes the same starting values
        /// back, so any change here must be made there too.
        /// </summary>
        public static float TeleportWindowHeight = 665f;
        /// <summary>
        /// While the war event panel is open, this value is applied twice per pass: in the
        /// positioning pass and right after the window is drawn.
        /// </summary>
        public static float warEventWindowHeight = 540f;
        public static float SpawnerSetterWindowHeight = 315f;
        /// <summary>
        /// This one is read-only, so unlike its neighbours it cannot change at run time, and
        /// ResetUIState does not touch it.
        /// </summary>
        static readonly float IngredientSpawnerWindowHeight = 800f;
        /// <summary>
        /// Used only for the plain monster window. The boss and horse windows use fixed constants
        /// instead.
        /// </summary>
        public static float MonsterWindowHeight = 800f;
        public static float mixtBloodWindowHeight = 150f;
        public static float weaponSpawnerWindowHeight = 655f;
        public static float jewelryWindowHeight = 585f;
        public static float spawnerBloodPotionWindowHeight = 170f;
        /// <summary>
        /// OnGUI reads this on every draw as the swap-players window height. The positioning pass
        /// keeps whatever height the rect already has.
        /// </summary>
        public static float Swap_players_window_height = 200f;
        /// <summary>
        /// The positioning pass reads this as the status-operation window height. OnGUI does not
        /// resize that window itself.
        /// </summary>
        public static float Operate_user_status_window_height = 660f;

        /// <summary>
        /// A child is drawn only while both its own flag and its parent panel's flag are set.
        /// Switching panels does not clear these flags, so reopening a panel shows the children
        /// that were open before.
        /// </summary>
        public static bool ShowBanUserWindow = false;
        public static bool ShowKickUserWindow = false;
        public static bool ShowJoinClanWindow = false;
        public static bool ShowDeleteUserWindow = false;
        public static bool ShowSwapPlayersWindow = false;
        public static bool ShowPlayerInfoWindow = false;
        public static bool ShowUnlockWindow = false;
        public static bool ShowKillUserWindow = false;
        public static bool ShowReviveWindow = false;
        public static bool ShowRevealMapWindow = false;
        public static bool ShowRepairUserWindow = false;
        public static bool ShowBreakUserWindow = false;
        public static bool ShowQuestUserWindow = false;
        public static bool ShowBloodTypeWindow = false;
        public static bool ShowResetCooldownWindow = false;
        public static bool ShowGodModeWindow = false;
        public static bool ShowSpectateUserWindow = false;
        public static bool ShowOperateUserStatusWindow = false;
        public static bool ShowClearUserStatusWindow = false;
        public static bool ShowWayPointWindow = false;
        public static bool ShowSpawnerSetterWindow = false;
        public static bool ShowTeleportUserWindow = false;
        public static bool ShowUserTeleportWindow = false;
        public static bool ShowIngredientWindow = false;
        public static bool ShowMixtBloodWindow = false;
        public static bool ShowWeaponSpawnerWindow = false;
        public static bool ShowJewelryWindow = false;
        public static bool ShowSpawnerGUIDWindow = false;
        public static bool ShowSpawnerBloodpotionWindow = false;
        public static bool ShowMonsterWindow = false;
        public static bool ShowVBloodWindow = false;
        public static bool ShowSpawnerHorseWindow = false;

        // 转换仆从窗口的显示状态
        public static bool ShowConvertRect = false;
        // 完美仆从窗口的显示状态
        public static bool ShowPerfectRect = false;
        // 获取技能窗口的显示状态
        public static bool ShowAddRect = false;
        // 变更技能窗口的显示状态
        public static bool ShowChangeRect = false;
        // 治疗仆从窗口的显示状态
        public static bool ShowHealRect = false;
        // 复活仆从窗口的显示状态
        public static bool ShowReviveRect = false;
        // 完成工作窗口的显示状态
        public static bool ShowCompletemissionRect = false;
        // 设置囚犯变异窗口
        public static bool ShowPrisonerGruelTransformWindow;
        /// <summary>
        /// Both prisoner flags are nested under the servant panel in OnGUI, like the servant popup
        /// flags above them.
        /// </summary>
        public static bool ShowPrisonerGruelWindow;

        /// <summary>
        /// Master switch for the whole menu: OnGUI draws nothing while it is false. The menu hotkey
        /// toggles it, the Close button and ResetUIState clear it, and OnServerReadyAfterSwitch
        /// sets it again.
        /// </summary>
        private static bool _showMenu = true;
        public const int PLAYERS_PER_COLUMN = 25;
        public const int MIN_COLUMNS = 1;
        public const int BUTTON_SPACING = 5;
        public const int COLUMN_SPACING = 10;
        public const string USER_PREFIX = "user:";
        /// <summary>
        /// Player list shared with other windows. It starts null; OnServerReadyAfterSwitch refills
        /// it from ConsoleArgumentHelper.GetUserList(), and ResetUIState sets it back to null.
        /// </summary>
        public static List<string> USERLIST = null;

        #endregion

        #region 自动打开状态标记
        /// <summary>
        /// One-shot flag armed by ResetUIState and consumed by OnServerReadyAfterSwitch. The
        /// auto-open therefore runs once per reset, however often the ready callback is invoked.
        /// </summary>
        private static bool _pendingAutoOpenAfterSwitch = false;
        #endregion

        /// <summary>
        /// OnGUI 中只负责绘制窗口
        /// </summary>
        private void OnGUI()
        {
            // Unity can call OnGUI several times per frame, once per GUI event, so everything
            // below repeats for each event. Returning here hides every window at once but keeps
            // all flags and rects, so showing the menu again restores the same layout.
            if (!_showMenu)
                return;
            // The theme is set before any window is drawn, because every GUI.Window call below
            // passes MenuTheme.WindowStyle.
            MenuTheme.SetupDarkTheme();
            // Positions are computed from the main rect as the previous GUI.Window call left it.
            // After a drag, the children catch up on the next pass.
            UpdateChildWindowPositions();
            // 绘制主窗口
            _windowRect = GUI.Window(MAIN_WINDOW_ID, _windowRect, new Action<int>(DrawWindow), new GUIContent("管理员控制台模组主面板"), MenuTheme.WindowStyle);
            // 根据开关状态绘制对应的子窗口
            if (Manage_UI_Show)
            {
                // Assigning the GUI.Window result keeps a drag, but the positioning pass
                // overwrites it on the next call, so this panel stays pinned beside the main
                // window.
                _manageRect = GUI.Window(MANAGE_WINDOW_ID, _manageRect, new Action<int>(ManageWindows.DrawManageWindow.Draw), "管理功能面板", MenuTheme.WindowStyle);
                if (ShowBanUserWindow)
                {
                    // User-list windows are resized on every pass from
                    // CalculateUserWindowSize.WindowSize(). Only the x and y set by the
                    // positioning pass are kept, so the size always follows that helper's current
                    // result rather than a stored value.
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _BanUserWindow = new(_BanUserWindow.x, _BanUserWindow.y, vector.x, vector.y);
                    _BanUserWindow = GUI.Window(BAN_USER_WINDOW_ID, _BanUserWindow, new Action<int>(ManageWindows.BanUsersWindow.DrawUsersWindow), "封禁玩家功能面板", MenuTheme.WindowStyle);
                }
                if (ShowKickUserWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _KickUserWindow = new(_KickUserWindow.x, _KickUserWindow.y, vector.x, vector.y);
                    _KickUserWindow = GUI.Window(KICK_USER_WINDOW_ID, _KickUserWindow, new Action<int>(ManageWindows.KickUsersWindow.DrawKickUsersWindow), "踢玩家下线功能面板", MenuTheme.WindowStyle);
                }
                if (ShowJoinClanWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _JoinClanWindow = new(_JoinClanWindow.x, _JoinClanWindow.y, vector.x, vector.y);
                    _JoinClanWindow = GUI.Window(JOIN_CLAN_WINDOW_ID, _JoinClanWindow, new Action<int>(ManageWindows.JoinClansWindow.DrawJoinClanWindow), "强制加入血族功能面板", MenuTheme.WindowStyle);
                }
                if (ShowDeleteUserWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _DeleteUserWindow = new(_DeleteUserWindow.x, _DeleteUserWindow.y, vector.x, vector.y);
                    _DeleteUserWindow = GUI.Window(DELETE_USER_WINDOW_ID, _DeleteUserWindow, new Action<int>(ManageWindows.DeleteUsersWindow.DrawDeleteUsersWindow), "删除玩家功能面板", MenuTheme.WindowStyle);
                }
                // The swap window uses its fixed width and the public height field rather than the
                // user-list size.
                if (ShowSwapPlayersWindow)
                {
                    _SwapPlayersWindow = new(_SwapPlayersWindow.x, _SwapPlayersWindow.y, SWAP_PLAYERS_WINDOW_WIDTH, Swap_players_window_height);
                    _SwapPlayersWindow = GUI.Window(SWAP_PLAYERS_WINDOW_ID, _SwapPlayersWindow, new Action<int>(ManageWindows.SwapPlayersWindow.DrawSwapPlayersWindow), "交换玩家位置功能面板", MenuTheme.WindowStyle);
                }
                if (ShowPlayerInfoWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _PlayerInfoWindow = new(_PlayerInfoWindow.x, _PlayerInfoWindow.y, vector.x, vector.y);
                    _PlayerInfoWindow = GUI.Window(PLAYER_INFO_WINDOW_ID, _PlayerInfoWindow, new Action<int>(ManageWindows.PlayerInfoWindow.DrawPlayerInfoWindow), "玩家信息功能面板", MenuTheme.WindowStyle);
                }
                if (ShowUnlockWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _UnlockWindow = new(_UnlockWindow.x, _UnlockWindow.y, vector.x, vector.y);
                    _UnlockWindow = GUI.Window(UNLOCK_WINDOW_ID, _UnlockWindow, new Action<int>(ManageWindows.UnlockWindow.DrawUnlockWindow), "解锁玩家所有技能、任务", MenuTheme.WindowStyle);
                }
                if (ShowKillUserWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _KillUserWindow = new(_KillUserWindow.x, _KillUserWindow.y, vector.x, vector.y);
                    _KillUserWindow = GUI.Window(KILL_USER_WINDOW_ID, _KillUserWindow, new Action<int>(ManageWindows.KillUsersWindow.DrawKillUsersWindow), "击杀指定玩家功能面板", MenuTheme.WindowStyle);
                }
                if (ShowReviveWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _ReviveWindow = new(_ReviveWindow.x, _ReviveWindow.y, vector.x, vector.y);
                    _ReviveWindow = GUI.Window(REVIVE_USER_WINDOW_ID, _ReviveWindow, new Action<int>(ManageWindows.ReviveUsersWindow.DrawReviveUsersWindow), "复活指定玩家功能面板", MenuTheme.WindowStyle);
                }
                if (ShowRevealMapWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _RevealMapWindow = new(_RevealMapWindow.x, _RevealMapWindow.y, vector.x, vector.y);
                    _RevealMapWindow = GUI.Window(REVEAL_MAP_WINDOW_ID, _RevealMapWindow, new Action<int>(ManageWindows.RevealMapWindow.DrawRevealMapWindow), "解锁指定玩家地图", MenuTheme.WindowStyle);
                }
            }
            // The castle panel has no child windows, so only its own rect is drawn here.
            if (Castle_UI_Show)
            {
                _castleRect = GUI.Window(CASTLE_WINDOW_ID, _castleRect, new Action<int>(CastleWindows.DrawCastleWindow.Draw), "城堡管理功能面板", MenuTheme.WindowStyle);
            }
            if (DropItem_UI_Show)
            {
                _dropItemRect = GUI.Window(DROP_ITEM_WINDOW_ID, _dropItemRect, new Action<int>(DropItemWindows.DropItemWindow.Draw), "掉落物品管理面板", MenuTheme.WindowStyle);
            }
            // Item spawner children are drawn with the rect exactly as the positioning pass built
            // it; none of them is resized in OnGUI.
            if (ItemSpawner_UI_Show)
            {
                _itemRect = GUI.Window(ITEM_SPAWNER_WINDOW_ID, _itemRect, new Action<int>(ItemWindows.ItemSpawnerWindow.Draw), "物品生成器功能面板", MenuTheme.WindowStyle);
                if (ShowSpawnerSetterWindow)
                {
                    _SpawnerSetterWindow = GUI.Window(SPAWNER_SETTER_WINDOW_ID, _SpawnerSetterWindow, new Action<int>(ItemWindows.SpawnerOfficalSetWindow.DrawSpawnerSetterWindow), "官方预设物品组合", MenuTheme.WindowStyle);
                }
                if (ShowIngredientWindow)
                {
                    _IngredientWindow = GUI.Window(INGREDIENT_SPAWNER_WINDOW_ID, _IngredientWindow, new Action<int>(ItemWindows.SpawnerOfficalItemWindow.DrawIngredientSpawnerWindow), "官方预设物品", MenuTheme.WindowStyle);
                }
                if (ShowMixtBloodWindow)
                {
                    _MixtBloodWindow = GUI.Window(MIXT_BLOOD_WINDOW_ID, _MixtBloodWindow, new Action<int>(ItemWindows.MixtBloodWindow.DrawMixtBloodWindow), "混合血瓶功能面板", MenuTheme.WindowStyle);
                }
                if (ShowWeaponSpawnerWindow)
                {
                    _WeaponSpawnerWindow = GUI.Window(WEAPON_SPAWNER_WINDOW_ID, _WeaponSpawnerWindow, new Action<int>(ItemWindows.WeaponSpawnerWindow.DrawWeaponSpawnerWindow), "指定词条武器生成", MenuTheme.WindowStyle);
                }
                if (ShowJewelryWindow)
                {
                    _JewelryWindow = GUI.Window(JEWELRY_WINDOW_ID, _JewelryWindow, new Action<int>(ItemWindows.SpawnerJewelryWindow.DrawJewelryWindow), "指定词条珠宝生成", MenuTheme.WindowStyle);
                }
                if (ShowSpawnerGUIDWindow)
                {
                    _SpawnerGUIDWindow = GUI.Window(SPAWNER_GUID_WINDOW_ID, _SpawnerGUIDWindow, new Action<int>(ItemWindows.SpawnerGUIDWindow.DrawSpawnerGUIDWindow), "指定GUID物品生成", MenuTheme.WindowStyle);
                }
                if (ShowSpawnerBloodpotionWindow)
                {
                    _SpawnerBloodpotionWindow = GUI.Window(SPAWNER_BLOODPOTION_WINDOW_ID, _SpawnerBloodpotionWindow, new Action<int>(ItemWindows.SpawnerBloodpotionWindow.DrawSpawnerBloodpotionWindow), "血质血瓶生成", MenuTheme.WindowStyle);
                }
            }
            // The monster, boss and horse windows are drawn at the rects the positioning pass set
            // beside the monster panel.
            if (Monster_Spawner_UI_Show)
            {
                _monsterSpawnerRect = GUI.Window(MONSTER_SPAWNER_WINDOW_ID, _monsterSpawnerRect, new Action<int>(MonsterSpawnerWindows.MonsterSpawnerWindow.Draw), "怪物生成功能面板", MenuTheme.WindowStyle);
                if (ShowMonsterWindow)
                {
                    _MonsterWindow = GUI.Window(MONSTER_WINDOW_ID, _MonsterWindow, new Action<int>(MonsterSpawnerWindows.MonsterWindow.DrawMonsterWindow), "怪物生成功能面板", MenuTheme.WindowStyle);
                }
                if (ShowVBloodWindow)
                {
                    _VBloodWindow = GUI.Window(VBLOOD_WINDOW_ID, _VBloodWindow, new Action<int>(MonsterSpawnerWindows.VBloodWindow.DrawVBloodWindow), "BOSS生成功能面板", MenuTheme.WindowStyle);
                }
                if (ShowSpawnerHorseWindow)
                {
                    _SpawnerHorseWindow = GUI.Window(SPAWNER_HORSE_WINDOW_ID, _SpawnerHorseWindow, new Action<int>(MonsterSpawnerWindows.SpawnerHorseWindow.DrawSpawnerHorseWindow), "马生成功能面板", MenuTheme.WindowStyle);
                }
            }
            if (Servant_UI_Show)
            {
                _servantRect = GUI.Window(SERVANT_WINDOW_ID, _servantRect, new Action<int>(ServantWindows.ServantWindow.Draw), "仆从功能面板", MenuTheme.WindowStyle);
                // Servant popups are drawn at their stored rect. The positioning pass resets that
                // rect only when its width or height is not positive, so unlike the other child
                // windows a drag here sticks between passes.
                if (ShowConvertRect)
                {
                    _ConvertRect = GUI.Window(CONVERT_RECT_ID, _ConvertRect, new Action<int>(ServantWindows.ConvertRect.DrawConvertRect), "仆从转换功能面板", MenuTheme.WindowStyle);
                }
                if (ShowPerfectRect)
                {
                    _PerfectRect = GUI.Window(PERFECT_RECT_ID, _PerfectRect, new Action<int>(ServantWindows.PerfectRect.DrawPerfectRect), "设置仆从完美属性功能面板", MenuTheme.WindowStyle);
                }
                if (ShowAddRect)
                {
                    _AddRect = GUI.Window(ADD_RECT_ID, _AddRect, new Action<int>(ServantWindows.AddRect.DrawAddRect), "仆从添加功能面板", MenuTheme.WindowStyle);
                }
                if (ShowChangeRect)
                {
                    _ChangeRect = GUI.Window(CHANGE_RECT_ID, _ChangeRect, new Action<int>(ServantWindows.ChangeRect.DrawChangeRect), "仆从修改功能面板", MenuTheme.WindowStyle);
                }
                if (ShowHealRect)
                {
                    _HealRect = GUI.Window(HEAL_RECT_ID, _HealRect, new Action<int>(ServantWindows.HealRect.DrawHealRect), "仆从治疗功能面板", MenuTheme.WindowStyle);
                }
                if (ShowReviveRect)
                {
                    _ReviveRect = GUI.Window(REVIVE_RECT_ID, _ReviveRect, new Action<int>(ServantWindows.ReviveRect.DrawReviveRect), "仆从复活功能面板", MenuTheme.WindowStyle);
                }
                if (ShowCompletemissionRect)
                {
                    _CompletemissionRect = GUI.Window(COMPLETEMISSION_RECT_ID, _CompletemissionRect, new Action<int>(ServantWindows.CompletemissionRect.DrawCompletemissionRect), "仆从任务完成功能面板", MenuTheme.WindowStyle);
                }
                // The prisoner windows share one anchored position beside the servant panel, so
                // with both flags set they are drawn on top of each other.
                if (ShowPrisonerGruelWindow)
                {
                    _PrisonerGruelWindow = GUI.Window(PRISONER_GRUEL_WINDOW_ID, _PrisonerGruelWindow, new Action<int>(ServantWindows.PrisonerGruelWindow.DrawPrisonerGruelWindow), "囚犯变异设置功能面板", MenuTheme.WindowStyle);
                }
                if (ShowPrisonerGruelTransformWindow)
                {
                    _PrisonerGruelTransformWindow = GUI.Window(PRISONER_GRUEL_TRANSFORM_WINDOW_ID, _PrisonerGruelTransformWindow, new Action<int>(ServantWindows.PrisonerGruelTransformWindow.DrawPrisonerGruelTransformWindow), "设置囚犯变异转化功能面板", MenuTheme.WindowStyle);
                }
            }
            // Most status children use the user-list size; the blood type and status-operation
            // windows use the sizes set in the positioning pass.
            if (StatusAdjust_UI_Show)
            {
                _statusAdjustRect = GUI.Window(STATUS_ADJUST_WINDOW_ID, _statusAdjustRect, new Action<int>(StatusAdjustWindows.StatusAdjustWindow.Draw), "状态角色调整功能面板", MenuTheme.WindowStyle);
                if (ShowRepairUserWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _RepairUserWindow = new(_RepairUserWindow.x, _RepairUserWindow.y, vector.x, vector.y);
                    _RepairUserWindow = GUI.Window(REPAIR_USER_WINDOW_ID, _RepairUserWindow, new Action<int>(StatusAdjustWindows.RepairUsersWindow.DrawRepairUsersWindow), "修复指定玩家装备功能面板", MenuTheme.WindowStyle);
                }
                if (ShowBreakUserWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _BreakUserWindow = new(_BreakUserWindow.x, _BreakUserWindow.y, vector.x, vector.y);
                    _BreakUserWindow = GUI.Window(BREAK_USER_WINDOW_ID, _BreakUserWindow, new Action<int>(StatusAdjustWindows.BreakUsersWindow.DrawBreakUsersWindow), "破碎指定玩家装备功能面板", MenuTheme.WindowStyle);
                }
                if (ShowQuestUserWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _QuestUserWindow = new(_QuestUserWindow.x, _QuestUserWindow.y, vector.x, vector.y);
                    _QuestUserWindow = GUI.Window(QUEST_USER_WINDOW_ID, _QuestUserWindow, new Action<int>(StatusAdjustWindows.QuestUsersWindow.DrawQuestUsersWindow), "任务完成功能面板", MenuTheme.WindowStyle);
                }
                // The blood type window keeps its constant 180 by 465 size instead of the
                // user-list size.
                if (ShowBloodTypeWindow)
                {
                    _BloodTypeWindow = GUI.Window(BLOOD_TYPE_WINDOW_ID, _BloodTypeWindow, new Action<int>(StatusAdjustWindows.BloodTypesWindow.DrawBloodTypesWindow), "血族类型功能面板", MenuTheme.WindowStyle);
                }
                if (ShowResetCooldownWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _ResetCooldownWindow = new(_ResetCooldownWindow.x, _ResetCooldownWindow.y, vector.x, vector.y);
                    _ResetCooldownWindow = GUI.Window(RESET_COOLDOWN_WINDOW_ID, _ResetCooldownWindow, new Action<int>(StatusAdjustWindows.ResetCooldownWindow.DrawResetCooldownWindow), "重置技能冷却功能面板", MenuTheme.WindowStyle);
                }
                if (ShowGodModeWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _UserGodModeWindow = new(_UserGodModeWindow.x, _UserGodModeWindow.y, vector.x, vector.y);
                    _UserGodModeWindow = GUI.Window(USER_GOD_MODE_WINDOW_ID, _UserGodModeWindow, new Action<int>(StatusAdjustWindows.UserGodModeWindow.DrawUserGodModeWindow), "玩家上帝模式功能面板", MenuTheme.WindowStyle);
                }
                if (ShowSpectateUserWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _SpectateUserWindow = new(_SpectateUserWindow.x, _SpectateUserWindow.y, vector.x, vector.y);
                    _SpectateUserWindow = GUI.Window(SPECTATE_USER_WINDOW_ID, _SpectateUserWindow, new Action<int>(StatusAdjustWindows.SpectateUserWindow.DrawSpectateUserWindow), "玩家观察功能面板", MenuTheme.WindowStyle);
                }
                // This window is sized in the positioning pass from its width constant and
                // Operate_user_status_window_height, not here.
                if (ShowOperateUserStatusWindow)
                {
                    _OperateUserStatusWindow = GUI.Window(OPERATE_USER_STATUS_WINDOW_ID, _OperateUserStatusWindow, new Action<int>(StatusAdjustWindows.OperateUserStatusWindow.DrawOperateUserStatusWindow), "玩家状态操作功能面板", MenuTheme.WindowStyle);
                }
                if (ShowClearUserStatusWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _ClearUserStatusWindow = new(_ClearUserStatusWindow.x, _ClearUserStatusWindow.y, vector.x, vector.y);
                    _ClearUserStatusWindow = GUI.Window(CLEAR_USER_STATUS_WINDOW_ID, _ClearUserStatusWindow, new Action<int>(StatusAdjustWindows.ClearUserStatusWindow.DrawClearUserStatusWindow), "玩家状态清除功能面板", MenuTheme.WindowStyle);
                }
            }
            if (HotKey_UI_Show)
            {
                _hotKeyRect = GUI.Window(HOTKEY_WINDOW_ID, _hotKeyRect, new Action<int>(HotKeyWindows.HotKeyWindow.Draw), "快捷键功能面板", MenuTheme.WindowStyle);
            }
            // The waypoint window has a fixed size, while the two player teleport windows are
            // resized from the user-list helper.
            if (Teleport_UI_Show)
            {
                _teleportRect = GUI.Window(TELEPORT_WINDOW_ID, _teleportRect, new Action<int>(TeleportWindows.TeleportWindow.Draw), "传送功能面板", MenuTheme.WindowStyle);
                if (ShowWayPointWindow)
                {
                    _WayPointWindow = GUI.Window(WAYPOINT_WINDOW_ID, _WayPointWindow, new Action<int>(TeleportWindows.WayPointWindow.DrawWayPointWindow), "传送点功能面板", MenuTheme.WindowStyle);
                }
                if (ShowTeleportUserWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _TeleportUserWindow = new(_TeleportUserWindow.x, _TeleportUserWindow.y, vector.x, vector.y);
                    _TeleportUserWindow = GUI.Window(TELEPORT_USER_WINDOW_ID, _TeleportUserWindow, new Action<int>(TeleportWindows.TeleportUsersWindow.DrawTeleportUsersWindow), "传送玩家功能面板", MenuTheme.WindowStyle);
                }
                if (ShowUserTeleportWindow)
                {
                    Vector2 vector = CalculateUserWindowSize.WindowSize();
                    _UserTeleportWindow = new(_UserTeleportWindow.x, _UserTeleportWindow.y, vector.x, vector.y);
                    _UserTeleportWindow = GUI.Window(USER_TELEPORT_WINDOW_ID, _UserTeleportWindow, new Action<int>(TeleportWindows.UserTeleportWindow.DrawUserTeleportWindow), "玩家传送功能面板", MenuTheme.WindowStyle);
                }
            }
            if (WarEvent_UI_Show)
            {
                _warEventRect = GUI.Window(WAR_EVENT_WINDOW_ID, _warEventRect, new Action<int>(WarEventWindows.WarEventWindow.Draw), "入侵事件面板", MenuTheme.WindowStyle);
                // Writes the height back from warEventWindowHeight after drawing. The stored rect
                // then carries the field's current value even if it changed during the window
                // callback; the width is left as drawn.
                _warEventRect.height = warEventWindowHeight;
            }
        }

        /// <summary>
        /// Update 中处理输入
        /// </summary>
        private void Update()
        {

            // GetKeyDown is true only on the frame the key goes down, so holding the key flips the
            // menu once. The key is read from the config value every frame, so a changed binding
            // applies on the next frame.
            if (Input.GetKeyDown(Config.MenuKey.Value))
            {
                _showMenu = !_showMenu;
            }
            // This hotkey works whether or not the menu is visible. It sends a console teleport
            // command aimed at ClosestUnitToCursor, placed at a point above the local player.
            if (Input.GetKeyDown(Config.BuildKey.Value))
            {
                // float3 is a value type, so raising y below changes only this local copy and
                // never the player's own position.
                float3 local_Position = PlayerPosition.GetLocalPlayerPosition();
                // The offset comes from the hotkey window's text field, read with a dot as the
                // decimal point whatever the system's culture. If that text does not parse as a
                // float, the default of 3 is used. Example: player y 10 with "2.5" gives 12.5;
                // with empty or invalid text it gives 13.
                if (float.TryParse(HotKeyWindows.HotKeyWindow.Height, NumberStyles.Float, CultureInfo.InvariantCulture, out float height))
                {
                    local_Position.y = local_Position.y + height;
                }
                else
                {
                    local_Position.y = local_Position.y + 3;
                }
                // The coordinates are formatted into the console command text, with a dot as the
                // decimal point. The command is only attempted; its outcome is not checked here.
                StunConsole.Commands.TryCommand(FormattableString.Invariant($"Teleport ClosestUnitToCursor WorldPosition {local_Position.x} {local_Position.y} {local_Position.z}"));
            }

            // 处理消息队列
            MessageService.ProcessAllMessages();
        }

        /// <summary>
        /// 服务器就绪后，若有待处理的自动打开标记则打开菜单
        /// </summary>
        public static void OnServerReadyAfterSwitch()
        {
            // Returns at once unless ResetUIState armed the flag. Clearing the flag before
            // anything else makes later calls do nothing until the next reset.
            if (!_pendingAutoOpenAfterSwitch) return;
            _pendingAutoOpenAfterSwitch = false;
            // 自动打开菜单：设置显示标志
            _showMenu = true;
            // 自动获取管理员权限
            StunConsole.Commands.TryCommand("AdminAuth");
            // 重新获取玩家列表
            USERLIST = ConsoleArgumentHelper.GetUserList();
        }

        /// <summary>
        /// 重置UI状态（主动断开/切换服务器时调用）
        /// </summary>
        public static void ResetUIState()
        {
            // Hides the menu until OnServerReadyAfterSwitch shows it again. The auto-open flag is
            // armed in the same method, so the two stay paired.
            _showMenu = false;
            // Dropping the list makes the next OnServerReadyAfterSwitch fetch the new server's
            // players instead of showing the old ones.
            USERLIST = null;
            _pendingAutoOpenAfterSwitch = true;
            // 重置窗口位置
            _windowRect = new(20f, 20f, MAIN_WINDOW_WIDTH, MAIN_WINDOW_HEIGHT);
            // 关闭所有窗口
            Manage_UI_Show = false;
            // Only visibility is cleared. Child rects keep their coordinates: the anchored ones
            // are replaced on the next positioning pass, while the servant popups keep their last
            // dragged place.
            Castle_UI_Show = false;
            ItemSpawner_UI_Show = false;
            StatusAdjust_UI_Show = false;
            HotKey_UI_Show = false;
            Teleport_UI_Show = false;
            WarEvent_UI_Show = false;
            DropItem_UI_Show = false;
            Monster_Spawner_UI_Show = false;
            Servant_UI_Show = false;
            // 关闭所有关联窗口
            ShowBanUserWindow = false;
            ShowKickUserWindow = false;
            ShowJoinClanWindow = false;
            ShowDeleteUserWindow = false;
            ShowSwapPlayersWindow = false;
            ShowPlayerInfoWindow = false;
            ShowUnlockWindow = false;
            ShowKillUserWindow = false;
            ShowReviveWindow = false;
            ShowRevealMapWindow = false;
            ShowRepairUserWindow = false;
            ShowBreakUserWindow = false;
            ShowQuestUserWindow = false;
            ShowBloodTypeWindow = false;
            ShowResetCooldownWindow = false;
            ShowGodModeWindow = false;
            ShowSpectateUserWindow = false;
            ShowOperateUserStatusWindow = false;
            ShowClearUserStatusWindow = false;
            ShowWayPointWindow = false;
            ShowSpawnerSetterWindow = false;
            ShowTeleportUserWindow = false;
            ShowUserTeleportWindow = false;
            ShowIngredientWindow = false;
            ShowMixtBloodWindow = false;
            ShowWeaponSpawnerWindow = false;
            ShowJewelryWindow = false;
            ShowSpawnerGUIDWindow = false;
            ShowSpawnerBloodpotionWindow = false;
            ShowMonsterWindow = false;
            ShowVBloodWindow = false;
            ShowSpawnerHorseWindow = false;
            ShowConvertRect = false;
            ShowPerfectRect = false;
            ShowAddRect = false;
            ShowChangeRect = false;
            ShowHealRect = false;
            ShowReviveRect = false;
            ShowCompletemissionRect = false;
            ShowPrisonerGruelTransformWindow = false;
            ShowPrisonerGruelWindow = false;
            // 重置窗口尺寸
            TeleportWindowHeight = 665f;
            // These values must match the field initializers so a reset gives the same sizes as a
            // fresh start. IngredientSpawnerWindowHeight is read-only and is not in this list.
            warEventWindowHeight = 540f;
            SpawnerSetterWindowHeight = 315f;
            MonsterWindowHeight = 800f;
            mixtBloodWindowHeight = 150f;
            weaponSpawnerWindowHeight = 655f;
            jewelryWindowHeight = 585f;
            spawnerBloodPotionWindowHeight = 170f;
            Swap_players_window_height = 200f;
            Operate_user_status_window_height = 660f;
            // 重置管理员状态
            DrawManageWindow.isAdmin = false;
            // 重置其他状态
            MenuTheme.ForceReinitialize();
            // State held in the helper classes is cleared here as well, along with the admin flag
            // and theme above, so nothing from the previous session carries into the next one.
            Custom.ResetTransientState();
            MenuBindKeySystem.ResetTransientState();

        }

        /// <summary>
        /// Re-anchors every shown panel to the main window's right edge and every shown child to
        /// its panel's right edge, all at the main window's y. It must run before the GUI.Window
        /// calls in OnGUI, since those draw at whatever these rects hold.
        /// </summary>
        private void UpdateChildWindowPositions()
        {
            // 功能管理面板及其子面板
            if (Manage_UI_Show)
            {
                // Example: a main window dragged to x = 100 gives a panel x of 100 + 180 + 10 =
                // 290. A child of that panel then gets 290 + 200 + 10 = 500.
                _manageRect.x = _windowRect.x + _windowRect.width + WINDOW_SPACING;
                _manageRect.y = _windowRect.y;
                // Rebuilding with the constant size also undoes any size change, so the management
                // panel is 200 by 800 every time it is drawn.
                _manageRect = new(_manageRect.x, _manageRect.y, MANAGE_WINDOW_WIDTH, MANAGE_WINDOW_HEIGHT);
                if (ShowBanUserWindow)
                {
                    // Children take the panel's x computed just above, not the one from the
                    // previous pass, so they move in step with it. Their width and height are kept
                    // as stored, because OnGUI sets them from the user-list size right after.
                    _BanUserWindow.x = _manageRect.x + _manageRect.width + WINDOW_SPACING;
                    _BanUserWindow.y = _windowRect.y;
                    _BanUserWindow = new(_BanUserWindow.x, _BanUserWindow.y, _BanUserWindow.width, _BanUserWindow.height);
                }
                if (ShowKickUserWindow)
                {
                    _KickUserWindow.x = _manageRect.x + _manageRect.width + WINDOW_SPACING;
                    _KickUserWindow.y = _windowRect.y;
                    _KickUserWindow = new(_KickUserWindow.x, _KickUserWindow.y, _KickUserWindow.width, _KickUserWindow.height);
                }
                if (ShowJoinClanWindow)
                {
                    _JoinClanWindow.x = _manageRect.x + _manageRect.width + WINDOW_SPACING;
                    _JoinClanWindow.y = _windowRect.y;
                    _JoinClanWindow = new(_JoinClanWindow.x, _JoinClanWindow.y, _JoinClanWindow.width, _JoinClanWindow.height);
                }
                if (ShowDeleteUserWindow)
                {
                    _DeleteUserWindow.x = _manageRect.x + _manageRect.width + WINDOW_SPACING;
                    _DeleteUserWindow.y = _windowRect.y;
                    _DeleteUserWindow = new(_DeleteUserWindow.x, _DeleteUserWindow.y, _DeleteUserWindow.width, _DeleteUserWindow.height);
                }
                // The size is kept here because OnGUI resets it to the fixed width and
                // Swap_players_window_height just before drawing.
                if (ShowSwapPlayersWindow)
                {
                    _SwapPlayersWindow.x = _manageRect.x + _manageRect.width + WINDOW_SPACING;
                    _SwapPlayersWindow.y = _windowRect.y;
                    _SwapPlayersWindow = new(_SwapPlayersWindow.x, _SwapPlayersWindow.y, _SwapPlayersWindow.width, _SwapPlayersWindow.height);
                }
                if (ShowPlayerInfoWindow)
                {
                    _PlayerInfoWindow.x = _manageRect.x + _manageRect.width + WINDOW_SPACING;
                    _PlayerInfoWindow.y = _windowRect.y;
                    _PlayerInfoWindow = new(_PlayerInfoWindow.x, _PlayerInfoWindow.y, _PlayerInfoWindow.width, _PlayerInfoWindow.height);
                }
                if (ShowUnlockWindow)
                {
                    _UnlockWindow.x = _manageRect.x + _manageRect.width + WINDOW_SPACING;
                    _UnlockWindow.y = _windowRect.y;
                    _UnlockWindow = new(_UnlockWindow.x, _UnlockWindow.y, _UnlockWindow.width, _UnlockWindow.height);
                }
                if (ShowKillUserWindow)
                {
                    _KillUserWindow.x = _manageRect.x + _manageRect.width + WINDOW_SPACING;
                    _KillUserWindow.y = _windowRect.y;
                    _KillUserWindow = new(_KillUserWindow.x, _KillUserWindow.y, _KillUserWindow.width, _KillUserWindow.height);
                }
                if (ShowReviveWindow)
                {
                    _ReviveWindow.x = _manageRect.x + _manageRect.width + WINDOW_SPACING;
                    _ReviveWindow.y = _windowRect.y;
                    _ReviveWindow = new(_ReviveWindow.x, _ReviveWindow.y, _ReviveWindow.width, _ReviveWindow.height);
                }
                if (ShowRevealMapWindow)
                {
                    _RevealMapWindow.x = _manageRect.x + _manageRect.width + WINDOW_SPACING;
                    _RevealMapWindow.y = _windowRect.y;
                    _RevealMapWindow = new(_RevealMapWindow.x, _RevealMapWindow.y, _RevealMapWindow.width, _RevealMapWindow.height);
                }
            }

            // 城堡管理面板
            if (Castle_UI_Show)
            {
                // The castle, drop item, hotkey and war event panels have no children, so only
                // their own rect is re-anchored and given its fixed size.
                _castleRect.x = _windowRect.x + _windowRect.width + WINDOW_SPACING;
                _castleRect.y = _windowRect.y;
                _castleRect = new(_castleRect.x, _castleRect.y, CASTLE_WINDOW_WIDTH, CASTLE_WINDOW_HEIGHT);

            }

            // 掉落物品管理面板
            if (DropItem_UI_Show)
            {
                _dropItemRect.x = _windowRect.x + _windowRect.width + WINDOW_SPACING;
                _dropItemRect.y = _windowRect.y;
                _dropItemRect = new(_dropItemRect.x, _dropItemRect.y, DROP_ITEM_WINDOW_WIDTH, DROP_ITEM_WINDOW_HEIGHT);
            }
            // 物品管理面板及其子面板
            if (ItemSpawner_UI_Show)
            {
                // The item panel is rebuilt first, so each item child below reads its new x and
                // fixed 200 width: with defaults, 210 + 200 + 10 = 420.
                _itemRect.x = _windowRect.x + _windowRect.width + WINDOW_SPACING;
                _itemRect.y = _windowRect.y;
                _itemRect = new(_itemRect.x, _itemRect.y, ITEM_SPAWNER_WINDOW_WIDTH, ITEM_SPAWNER_WINDOW_HEIGHT);
                if (ShowSpawnerSetterWindow)
                {
                    _SpawnerSetterWindow.x = _itemRect.x + _itemRect.width + WINDOW_SPACING;
                    _SpawnerSetterWindow.y = _windowRect.y;
                    // Its height is read from SpawnerSetterWindowHeight on every pass, so a change
                    // to that field shows on the next GUI event.
                    _SpawnerSetterWindow = new(_SpawnerSetterWindow.x, _SpawnerSetterWindow.y, SPAWNER_SETTER_WINDOW_WIDTH, SpawnerSetterWindowHeight);
                }
                if (ShowIngredientWindow)
                {
                    _IngredientWindow.x = _itemRect.x + _itemRect.width + WINDOW_SPACING;
                    _IngredientWindow.y = _windowRect.y;
                    _IngredientWindow = new(_IngredientWindow.x, _IngredientWindow.y, INGREDIENT_SPAWNER_WINDOW_WIDTH, IngredientSpawnerWindowHeight);
                }
                if (ShowMixtBloodWindow)
                {
                    _MixtBloodWindow.x = _itemRect.x + _itemRect.width + WINDOW_SPACING;
                    _MixtBloodWindow.y = _windowRect.y;
                    _MixtBloodWindow = new(_MixtBloodWindow.x, _MixtBloodWindow.y, MIXT_BLOOD_WINDOW_WIDTH, mixtBloodWindowHeight);
                }
                if (ShowWeaponSpawnerWindow)
                {
                    _WeaponSpawnerWindow.x = _itemRect.x + _itemRect.width + WINDOW_SPACING;
                    _WeaponSpawnerWindow.y = _windowRect.y;
                    _WeaponSpawnerWindow = new(_WeaponSpawnerWindow.x, _WeaponSpawnerWindow.y, WEAPON_SPAWNER_WINDOW_WIDTH, weaponSpawnerWindowHeight);
                }
                if (ShowJewelryWindow)
                {
                    _JewelryWindow.x = _itemRect.x + _itemRect.width + WINDOW_SPACING;
                    _JewelryWindow.y = _windowRect.y;
                    _JewelryWindow = new(_JewelryWindow.x, _JewelryWindow.y, JEWELRY_WINDOW_WIDTH, jewelryWindowHeight);
                }
                if (ShowSpawnerGUIDWindow)
                {
                    _SpawnerGUIDWindow.x = _itemRect.x + _itemRect.width + WINDOW_SPACING;
                    _SpawnerGUIDWindow.y = _windowRect.y;
                    _SpawnerGUIDWindow = new(_SpawnerGUIDWindow.x, _SpawnerGUIDWindow.y, SPAWNER_GUID_WINDOW_WIDTH, SPAWNER_GUID_WINDOW_HEIGHT);
                }
                if (ShowSpawnerBloodpotionWindow)
                {
                    _SpawnerBloodpotionWindow.x = _itemRect.x + _itemRect.width + WINDOW_SPACING;
                    _SpawnerBloodpotionWindow.y = _windowRect.y;
                    _SpawnerBloodpotionWindow = new(_SpawnerBloodpotionWindow.x, _SpawnerBloodpotionWindow.y, SPAWNER_BLOODPOTION_WINDOW_WIDTH, spawnerBloodPotionWindowHeight);
                }

            }
            // 怪物生成面板及其子面板
            if (Monster_Spawner_UI_Show)
            {
                // The monster panel follows the same order: panel first, then children placed from
                // its updated rect.
                _monsterSpawnerRect.x = _windowRect.x + _windowRect.width + WINDOW_SPACING;
                _monsterSpawnerRect.y = _windowRect.y;
                _monsterSpawnerRect = new(_monsterSpawnerRect.x, _monsterSpawnerRect.y, MONSTER_SPAWNER_WINDOW_WIDTH, MONSTER_SPAWNER_WINDOW_HEIGHT);
                if (ShowMonsterWindow)
                {
                    _MonsterWindow.x = _monsterSpawnerRect.x + _monsterSpawnerRect.width + WINDOW_SPACING;
                    _MonsterWindow.y = _windowRect.y;
                    _MonsterWindow = new(_MonsterWindow.x, _MonsterWindow.y, MONSTER_WINDOW_WIDTH, MonsterWindowHeight);
                }
                if (ShowVBloodWindow)
                {
                    _VBloodWindow.x = _monsterSpawnerRect.x + _monsterSpawnerRect.width + WINDOW_SPACING;
                    _VBloodWindow.y = _windowRect.y;
                    _VBloodWindow = new(_VBloodWindow.x, _VBloodWindow.y, VBLOOD_WINDOW_WIDTH, VBLOOD_WINDOW_HEIGHT);
                }
                if (ShowSpawnerHorseWindow)
                {
                    _SpawnerHorseWindow.x = _monsterSpawnerRect.x + _monsterSpawnerRect.width + WINDOW_SPACING;
                    _SpawnerHorseWindow.y = _windowRect.y;
                    _SpawnerHorseWindow = new(_SpawnerHorseWindow.x, _SpawnerHorseWindow.y, SPAWNER_HORSE_WINDOW_WIDTH, SPAWNER_HORSE_WINDOW_HEIGHT);
                }
            }
            // 仆从、囚犯管理面板及其子面板
            if (Servant_UI_Show)
            {
                _servantRect.x = _windowRect.x + _windowRect.width + WINDOW_SPACING;
                _servantRect.y = _windowRect.y;
                _servantRect = new(_servantRect.x, _servantRect.y, SERVANT_WINDOW_WIDTH, SERVANT_WINDOW_HEIGHT);
                // Servant popups are not re-anchored. A rect is reset to 420, 20 at its default
                // size only when its width or height is not positive, so a window the user dragged
                // stays where it was left.
                if (ShowConvertRect)
                {
                    // 仅在矩形未初始化时设置值
                    if (_ConvertRect.width <= 0 || _ConvertRect.height <= 0)
                    {
                        // 420 is where a servant child would sit with the main window at its
                        // default spot: 20 + 180 + 10 + 200 + 10.
                        _ConvertRect = new(420f, 20, CONVERT_RECT_WIDTH, CONVERT_RECT_HEIGHT);
                    }
                }
                if (ShowPerfectRect)
                {
                    if (_PerfectRect.width <= 0 || _PerfectRect.height <= 0)
                    {
                        _PerfectRect = new(420f, 20, PERFECT_RECT_WIDTH, PERFECT_RECT_HEIGHT);
                    }
                }
                if (ShowAddRect)
                {
                    if (_AddRect.width <= 0 || _AddRect.height <= 0)
                    {
                        _AddRect = new(420f, 20, ADD_RECT_WIDTH, ADD_RECT_HEIGHT);
                    }
                }
                if (ShowChangeRect)
                {
                    if (_ChangeRect.width <= 0 || _ChangeRect.height <= 0)
                    {
                        _ChangeRect = new(420f, 20, CHANGE_RECT_WIDTH, CHANGE_RECT_HEIGHT);
                    }
                }
                if (ShowHealRect)
                {
                    if (_HealRect.width <= 0 || _HealRect.height <= 0)
                    {
                        _HealRect = new(420f, 20, HEAL_RECT_WIDTH, HEAL_RECT_HEIGHT);
                    }
                }
                if (ShowReviveRect)
                {
                    if (_ReviveRect.width <= 0 || _ReviveRect.height <= 0)
                    {
                        _ReviveRect = new(420f, 20, REVIVE_RECT_WIDTH, REVIVE_RECT_HEIGHT);
                    }
                }
                if (ShowCompletemissionRect)
                {
                    if (_CompletemissionRect.width <= 0 || _CompletemissionRect.height <= 0)
                    {
                        _CompletemissionRect = new(420f, 20, COMPLETEMISSION_RECT_WIDTH, COMPLETEMISSION_RECT_HEIGHT);
                    }
                }
                if (ShowPrisonerGruelWindow)
                {
                    // Unlike the popups above, both prisoner windows are pinned beside the servant
                    // panel on every pass.
                    _PrisonerGruelWindow.x = _servantRect.x + _servantRect.width + WINDOW_SPACING;
                    _PrisonerGruelWindow.y = _windowRect.y;
                    _PrisonerGruelWindow = new(_PrisonerGruelWindow.x, _PrisonerGruelWindow.y, PRISONER_GRUEL_WINDOW_WIDTH, PRISONER_GRUEL_WINDOW_HEIGHT);
                }
                if (ShowPrisonerGruelTransformWindow)
                {
                    _PrisonerGruelTransformWindow.x = _servantRect.x + _servantRect.width + WINDOW_SPACING;
                    _PrisonerGruelTransformWindow.y = _windowRect.y;
                    _PrisonerGruelTransformWindow = new(_PrisonerGruelTransformWindow.x, _PrisonerGruelTransformWindow.y, PRISONER_GRUEL_TRANSFORM_WINDOW_WIDTH, PRISONER_GRUEL_TRANSFORM_WINDOW_HEIGHT);
                }
            }
            // 状态角色调整面板
            if (StatusAdjust_UI_Show)
            {
                _statusAdjustRect.x = _windowRect.x + _windowRect.width + WINDOW_SPACING;
                _statusAdjustRect.y = _windowRect.y;
                _statusAdjustRect = new(_statusAdjustRect.x, _statusAdjustRect.y, STATUS_ADJUST_WINDOW_WIDTH, STATUS_ADJUST_WINDOW_HEIGHT);
                if (ShowRepairUserWindow)
                {
                    // Status children anchor to the status adjust panel's right edge. Most keep
                    // their stored size, which OnGUI replaces with the user-list size.
                    _RepairUserWindow.x = _statusAdjustRect.x + _statusAdjustRect.width + WINDOW_SPACING;
                    _RepairUserWindow.y = _windowRect.y;
                    _RepairUserWindow = new(_RepairUserWindow.x, _RepairUserWindow.y, _RepairUserWindow.width, _RepairUserWindow.height);
                }
                if (ShowBreakUserWindow)
                {
                    _BreakUserWindow.x = _statusAdjustRect.x + _statusAdjustRect.width + WINDOW_SPACING;
                    _BreakUserWindow.y = _windowRect.y;
                    _BreakUserWindow = new(_BreakUserWindow.x, _BreakUserWindow.y, _BreakUserWindow.width, _BreakUserWindow.height);
                }
                if (ShowQuestUserWindow)
                {
                    _QuestUserWindow.x = _statusAdjustRect.x + _statusAdjustRect.width + WINDOW_SPACING;
                    _QuestUserWindow.y = _windowRect.y;
                    _QuestUserWindow = new(_QuestUserWindow.x, _QuestUserWindow.y, _QuestUserWindow.width, _QuestUserWindow.height);
                }
                if (ShowBloodTypeWindow)
                {
                    _BloodTypeWindow.x = _statusAdjustRect.x + _statusAdjustRect.width + WINDOW_SPACING;
                    _BloodTypeWindow.y = _windowRect.y;
                    // The blood type window gets its constant size here and is not resized in
                    // OnGUI.
                    _BloodTypeWindow = new(_BloodTypeWindow.x, _BloodTypeWindow.y, BLOOD_TYPE_WINDOW_WIDTH, BLOOD_TYPE_WINDOW_HEIGHT);
                }
                if (ShowResetCooldownWindow)
                {
                    _ResetCooldownWindow.x = _statusAdjustRect.x + _statusAdjustRect.width + WINDOW_SPACING;
                    _ResetCooldownWindow.y = _windowRect.y;
                    _ResetCooldownWindow = new(_ResetCooldownWindow.x, _ResetCooldownWindow.y, _ResetCooldownWindow.width, _ResetCooldownWindow.height);
                }
                if (ShowGodModeWindow)
                {
                    _UserGodModeWindow.x = _statusAdjustRect.x + _statusAdjustRect.width + WINDOW_SPACING;
                    _UserGodModeWindow.y = _windowRect.y;
                    _UserGodModeWindow = new(_UserGodModeWindow.x, _UserGodModeWindow.y, _UserGodModeWindow.width, _UserGodModeWindow.height);
                }
                if (ShowSpectateUserWindow)
                {
                    _SpectateUserWindow.x = _statusAdjustRect.x + _statusAdjustRect.width + WINDOW_SPACING;
                    _SpectateUserWindow.y = _windowRect.y;
                    _SpectateUserWindow = new(_SpectateUserWindow.x, _SpectateUserWindow.y, _SpectateUserWindow.width, _SpectateUserWindow.height);
                }
                if (ShowOperateUserStatusWindow)
                {
                    _OperateUserStatusWindow.x = _statusAdjustRect.x + _statusAdjustRect.width + WINDOW_SPACING;
                    _OperateUserStatusWindow.y = _windowRect.y;
                    // Unlike its siblings, this window gets its size here rather than in OnGUI,
                    // with its height taken from the public field.
                    _OperateUserStatusWindow = new(_OperateUserStatusWindow.x, _OperateUserStatusWindow.y, OPERATE_USER_STATUS_WINDOW_WIDTH, Operate_user_status_window_height);
                }
                if (ShowClearUserStatusWindow)
                {
                    _ClearUserStatusWindow.x = _statusAdjustRect.x + _statusAdjustRect.width + WINDOW_SPACING;
                    _ClearUserStatusWindow.y = _windowRect.y;
                    _ClearUserStatusWindow = new(_ClearUserStatusWindow.x, _ClearUserStatusWindow.y, _ClearUserStatusWindow.width, _ClearUserStatusWindow.height);
                }
            }
            // 快捷面板
            if (HotKey_UI_Show)
            {
                _hotKeyRect.x = _windowRect.x + _windowRect.width + WINDOW_SPACING;
                _hotKeyRect.y = _windowRect.y;
                _hotKeyRect = new(_hotKeyRect.x, _hotKeyRect.y, HOTKEY_WINDOW_WIDTH, HOTKEY_WINDOW_HEIGHT);
            }
            // 传送面板
            if (Teleport_UI_Show)
            {
                _teleportRect.x = _windowRect.x + _windowRect.width + WINDOW_SPACING;
                _teleportRect.y = _windowRect.y;
                // The teleport panel's height comes from TeleportWindowHeight, and its children
                // read the new x and 200 width from this rect.
                _teleportRect = new(_teleportRect.x, _teleportRect.y, TELEPORT_WINDOW_WIDTH, TeleportWindowHeight);
                if (ShowWayPointWindow)
                {
                    _WayPointWindow.x = _teleportRect.x + _teleportRect.width + WINDOW_SPACING;
                    _WayPointWindow.y = _windowRect.y;
                    _WayPointWindow = new(_WayPointWindow.x, _WayPointWindow.y, WAYPOINT_WINDOW_WIDTH, WAYPOINT_WINDOW_HEIGHT);
                }
                if (ShowTeleportUserWindow)
                {
                    _TeleportUserWindow.x = _teleportRect.x + _teleportRect.width + WINDOW_SPACING;
                    _TeleportUserWindow.y = _windowRect.y;
                    _TeleportUserWindow = new(_TeleportUserWindow.x, _TeleportUserWindow.y, _TeleportUserWindow.width, _TeleportUserWindow.height);
                }
                if (ShowUserTeleportWindow)
                {
                    _UserTeleportWindow.x = _teleportRect.x + _teleportRect.width + WINDOW_SPACING;
                    _UserTeleportWindow.y = _windowRect.y;
                    _UserTeleportWindow = new(_UserTeleportWindow.x, _UserTeleportWindow.y, _UserTeleportWindow.width, _UserTeleportWindow.height);
                }
            }
            // 入侵事件面板
            if (WarEvent_UI_Show)
            {
                _warEventRect.x = _windowRect.x + _windowRect.width + WINDOW_SPACING;
                _warEventRect.y = _windowRect.y;
                // Rebuilt from warEventWindowHeight before the draw, and OnGUI reapplies the same
                // height after the draw.
                _warEventRect = new(_warEventRect.x, _warEventRect.y, WAR_EVENT_WINDOW_WIDTH, warEventWindowHeight);
            }
        }


        /// <summary>
        /// 主窗口绘制
        /// </summary>
        private void DrawWindow(int windowID)
        {
            // Draws, top to bottom in one vertical group: the menu hotkey binding button, one
            // toggle per feature panel, a credits box and a Close button.
            GUILayout.BeginVertical();

            GUILayout.Space(WINDOW_SPACING);
            // Lets the menu key be rebound from inside the menu, through MenuBindKeySystem with
            // Config.MenuKey.
            MenuBindKeySystem.KeyBindButton("面板热键：", Config.MenuKey);

            GUILayout.Space(20f);
            // When a panel toggle reads as on, it switches every other panel off. Only one toggle
            // can change per GUI event, so the effect is radio-button behaviour. Example: with
            // Castle open, clicking Manage sets Manage, clears Castle here, and the Castle toggle
            // below is then drawn off.
            Manage_UI_Show = GUILayout.Toggle(Manage_UI_Show, "管理功能面板  ▶", GUI.skin.button);
            // Only the top-level panels are exclusive. Their child flags are left as they were and
            // simply stop being drawn.
            if (Manage_UI_Show)
            {
                Castle_UI_Show = false;
                ItemSpawner_UI_Show = false;
                StatusAdjust_UI_Show = false;
                HotKey_UI_Show = false;
                Teleport_UI_Show = false;
                WarEvent_UI_Show = false;
                DropItem_UI_Show = false;
                Monster_Spawner_UI_Show = false;
                Servant_UI_Show = false;
            }

            GUILayout.Space(30f);
            Castle_UI_Show = GUILayout.Toggle(Castle_UI_Show, "城堡管理面板  ▶", GUI.skin.button);
            if (Castle_UI_Show)
            {
                Manage_UI_Show = false;
                ItemSpawner_UI_Show = false;
                StatusAdjust_UI_Show = false;
                HotKey_UI_Show = false;
                Teleport_UI_Show = false;
                WarEvent_UI_Show = false;
                DropItem_UI_Show = false;
                Monster_Spawner_UI_Show = false;
                Servant_UI_Show = false;
            }
            GUILayout.Space(30f);
            DropItem_UI_Show = GUILayout.Toggle(DropItem_UI_Show, "掉落物品管理面板  ▶", GUI.skin.button);
            if (DropItem_UI_Show)
            {
                Manage_UI_Show = false;
                Castle_UI_Show = false;
                StatusAdjust_UI_Show = false;
                HotKey_UI_Show = false;
                Teleport_UI_Show = false;
                WarEvent_UI_Show = false;
                ItemSpawner_UI_Show = false;
                Monster_Spawner_UI_Show = false;
                Servant_UI_Show = false;
            }
            GUILayout.Space(30f);
            ItemSpawner_UI_Show = GUILayout.Toggle(ItemSpawner_UI_Show, "物品生成面板  ▶", GUI.skin.button);
            if (ItemSpawner_UI_Show)
            {
                Manage_UI_Show = false;
                Castle_UI_Show = false;
                StatusAdjust_UI_Show = false;
                HotKey_UI_Show = false;
                Teleport_UI_Show = false;
                WarEvent_UI_Show = false;
                DropItem_UI_Show = false;
                Monster_Spawner_UI_Show = false;
                Servant_UI_Show = false;
            }
            GUILayout.Space(30f);
            Monster_Spawner_UI_Show = GUILayout.Toggle(Monster_Spawner_UI_Show, "怪物生成面板  ▶", GUI.skin.button);
            if (Monster_Spawner_UI_Show)
            {
                Manage_UI_Show = false;
                Castle_UI_Show = false;
                StatusAdjust_UI_Show = false;
                HotKey_UI_Show = false;
                Teleport_UI_Show = false;
                WarEvent_UI_Show = false;
                DropItem_UI_Show = false;
                ItemSpawner_UI_Show = false;
                Servant_UI_Show = false;
            }
            GUILayout.Space(30f);
            Servant_UI_Show = GUILayout.Toggle(Servant_UI_Show, "仆从、囚犯管理面板  ▶", GUI.skin.button);
            if (Servant_UI_Show)
            {
                Manage_UI_Show = false;
                Castle_UI_Show = false;
                ItemSpawner_UI_Show = false;
                StatusAdjust_UI_Show = false;
                HotKey_UI_Show = false;
                Teleport_UI_Show = false;
                WarEvent_UI_Show = false;
                DropItem_UI_Show = false;
                Monster_Spawner_UI_Show = false;
            }
            GUILayout.Space(30f);
            StatusAdjust_UI_Show = GUILayout.Toggle(StatusAdjust_UI_Show, "状态角色调整面板  ▶", GUI.skin.button);
            if (StatusAdjust_UI_Show)
            {
                Manage_UI_Show = false;
                Castle_UI_Show = false;
                ItemSpawner_UI_Show = false;
                HotKey_UI_Show = false;
                Teleport_UI_Show = false;
                WarEvent_UI_Show = false;
                DropItem_UI_Show = false;
                Monster_Spawner_UI_Show = false;
                Servant_UI_Show = false;
            }
            GUILayout.Space(30f);
            HotKey_UI_Show = GUILayout.Toggle(HotKey_UI_Show, "快捷功能键设置  ▶", GUI.skin.button);
            if (HotKey_UI_Show)
            {
                Manage_UI_Show = false;
                Castle_UI_Show = false;
                ItemSpawner_UI_Show = false;
                StatusAdjust_UI_Show = false;
                Teleport_UI_Show = false;
                WarEvent_UI_Show = false;
                DropItem_UI_Show = false;
                Monster_Spawner_UI_Show = false;
                Servant_UI_Show = false;
            }
            GUILayout.Space(30f);
            // Teleport uses Custom.UpdateToggle instead of GUILayout.Toggle, but its result drives
            // the same exclusive switching.
            Teleport_UI_Show = Custom.UpdateToggle(Teleport_UI_Show, "传送功能面板  ▶");
            if (Teleport_UI_Show)
            {
                Manage_UI_Show = false;
                Castle_UI_Show = false;
                ItemSpawner_UI_Show = false;
                StatusAdjust_UI_Show = false;
                HotKey_UI_Show = false;
                WarEvent_UI_Show = false;
                DropItem_UI_Show = false;
                Monster_Spawner_UI_Show = false;
                Servant_UI_Show = false;
            }
            GUILayout.Space(30f);
            WarEvent_UI_Show = GUILayout.Toggle(WarEvent_UI_Show, "入侵事件面板  ▶", GUI.skin.button);
            if (WarEvent_UI_Show)
            {
                Manage_UI_Show = false;
                Castle_UI_Show = false;
                ItemSpawner_UI_Show = false;
                StatusAdjust_UI_Show = false;
                HotKey_UI_Show = false;
                Teleport_UI_Show = false;
                DropItem_UI_Show = false;
                Monster_Spawner_UI_Show = false;
                Servant_UI_Show = false;
            }

            // Takes up the free height so the box and button below sit at the bottom of the main
            // window.
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
            Custom.CustomHeader("工具开发：示例作者 ");
            Custom.CustomHeader("定制微信：example-contact");
            GUILayout.EndVertical();
            // Close only hides the menu. Panel and child flags stay set, so the menu key brings
            // back the same layout.
            if (Custom.CustomButton("关闭"))
            {
                _showMenu = false;
            }
            // The drag rect after this covers the whole window in its local coordinates, so the
            // window can be dragged from any spot not taken by a control. The moved rect comes
            // back through GUI.Window's return value in OnGUI.
            GUILayout.EndVertical();
            // 整个区域可拖拽
            GUI.DragWindow(new Rect(0, 0, _windowRect.width, _windowRect.height));
        }
    }
}
