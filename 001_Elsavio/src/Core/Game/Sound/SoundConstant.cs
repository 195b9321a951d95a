/*
 * Gives named uint IDs to battle, result, menu, gacha, shop and login-bonus sounds. Every member
 * is const, so its value is compiled into each referencing assembly, and a changed value reaches
 * another assembly only when that assembly is rebuilt. Within many groups the values skip numbers
 * or run out of declaration order, and two constants share one value, so IDs cannot be computed
 * from a group's first member.
 */
namespace Elsavio.Core.Game.Sound
{
    public class SoundConstant
    {
        // バトルサウンド
        public const uint BATTLE_CHAPTER_UI_SOUND_ID = 1005001U;
        /// <summary>
        /// The result jingles skip 1005004 between the lose ID and the raid-boss lose ID, so the
        /// four cannot be derived by adding an offset to the win ID.
        /// </summary>
        public const uint BATTLE_RESULT_WIN_SOUND_ID = 1005002U;
        public const uint BATTLE_RESULT_LOSE_SOUND_ID = 1005003U;
        public const uint BATTLE_RESULT_LOSE_RAIDBOSS_SOUND_ID = 1005005U;
        public const uint BATTLE_FINISH_SOUND_ID = 2002001U;
        /// <summary>
        /// The three clear-star IDs are consecutive, 2002003 to 2002005, so STAR_1 plus (stars - 1)
        /// lands on the matching constant: 2 stars gives 2002004, which is STAR_2. No ID exists for
        /// a fourth star.
        /// </summary>
        public const uint BATTLE_CLEAR_STAR_1_SOUND_ID = 2002003U;
        public const uint BATTLE_CLEAR_STAR_2_SOUND_ID = 2002004U;
        public const uint BATTLE_CLEAR_STAR_3_SOUND_ID = 2002005U;
        public const uint BATTLE_RECOVERY_AT_INTERVAL_SOUND_ID = 2002006U;
        public const uint BATTLE_DROP_MONEY_SOUND_ID = 2002007U;
        /// <summary>
        /// The start cues run from 2002008 to 2002011 in the declared order VS, READY, 321, FIGHT.
        /// </summary>
        public const uint BATTLE_START_VS_SOUND_ID = 2002008U;
        public const uint BATTLE_START_READY_SOUND_ID = 2002009U;
        public const uint BATTLE_START_321_SOUND_ID = 2002010U;
        public const uint BATTLE_START_FIGHT_SOUND_ID = 2002011U;
        public const uint BATTLE_TIME_COUNT_SOUND_ID = 2002030U;
        public const uint BATTLE_TIME_UP_SOUND_ID = 2002031U;
        /// <summary>
        /// The IDs from ACTIVE_ACTION through DODGE are consecutive, 2002101 to 2002106, while RUN
        /// and WALK start a separate run at 2002201.
        /// </summary>
        public const uint BATTLE_AVAILABLE_ACTIVE_ACTION_SOUND_ID = 2002101U;
        public const uint BATTLE_ENTER_ACTIVE_ACTION_SOUND_ID = 2002102U;
        public const uint BATTLE_NEXT_WAVE_BUTTON_APPEAR_SOUND_ID = 2002103U;
        public const uint BATTLE_DROP_ITEM_SOUND_ID = 2002104U;
        public const uint BATTLE_PICK_UP_DROP_ITEM_SOUND_ID = 2002105U;
        public const uint BATTLE_DODGE_SOUND_ID = 2002106U;
        public const uint BATTLE_RUN_SOUND_ID = 2002201U;
        public const uint BATTLE_WALK_SOUND_ID = 2002202U;
        /// <summary>
        /// SE_SKIP has the same value, 2001002, as SYSTEM_SE_FLICK_SOUND_ID. Both names therefore
        /// play one sound, and the two cannot both be case labels in one switch. SE_CLICK's 2001014
        /// is not used by any system effect below.
        /// </summary>
        public const uint SE_CLICK_SOUND_ID = 2001014U;
        public const uint SE_SKIP_SOUND_ID = 2001002U;
        // 未使用
        public const uint BATTLE_ENERGY_SOUND_ID = 2003021U;
        public const uint BATTLE_HEAL_SOUND_ID = 2003022U;

        // バトルリザルトサウンド
        public const uint BATTLE_RESULT_WIN_HEADER_SOUND_ID = 2002020U;
        public const uint BATTLE_RESULT_HERO_EXP_SOUND_ID = 2002021U;
        public const uint BATTLE_RESULT_HERO_LVUP_SOUND_ID = 2002022U;
        public const uint BATTLE_RESULT_CHARA_EXP_SOUND_ID = 2002023U;
        public const uint BATTLE_RESULT_GET_ITEM_SOUND_ID = 2002024U;

        // システムサウンド
        public const uint SYSTEM_BGM_MAIN_SOUND_ID = 1001001U;
        public const uint SYSTEM_BGM_CHARACTER_SOUND_ID = 1001002U;
        public const uint SYSTEM_BGM_GACHA_SOUND_ID = 1001003U;
        public const uint SYSTEM_BGM_TOMB_SOUND_ID = 1004008U;
        public const uint SYSTEM_BGM_TENSION_SOUND_ID = 1004009U;
        public const uint SYSTEM_BGM_COCOPIPI_SOUND_ID = 1004001U;
        public const uint SYSTEM_BGM_ENCOUNTER_SOUND_ID = 1004002U;
        public const uint SYSTEM_BGM_MARCH_SOUND_ID = 1004005U;
        /// <summary>
        /// The system effects are declared out of numeric order, with DECIDE 2001005 ahead of
        /// CANCEL 2001003 and SELECT 2001001. In this run 2001015 to 2001018 and 2001021 are
        /// unused, and 2001014 is already taken by SE_CLICK above, so check the whole class before
        /// adding an ID.
        /// </summary>
        public const uint SYSTEM_SE_DECIDE_SOUND_ID = 2001005U;
        public const uint SYSTEM_SE_CANCEL_SOUND_ID = 2001003U;
        public const uint SYSTEM_SE_SELECT_SOUND_ID = 2001001U;
        public const uint SYSTEM_SE_FLICK_SOUND_ID = 2001002U;
        public const uint SYSTEM_SE_GET_SOUND_ID = 2001007U;
        public const uint SYSTEM_SE_ERROR_SOUND_ID = 2001004U;
        public const uint SYSTEM_SE_MENU_SOUND_ID = 2001006U;
        public const uint SYSTEM_SE_PAY_SOUND_ID = 2001008U;
        public const uint SYSTEM_SE_LEVEL_UP_SOUND_ID = 2001013U;
        public const uint SYSTEM_SE_EQUIP_SOUND_ID = 2001010U;
        public const uint SYSTEM_SE_EQUIP_EFFECT_SOUND_ID = 2001019U;
        public const uint SYSTEM_SE_EVOLUTION_SOUND_ID = 2001012U;
        public const uint SYSTEM_SE_UPGRADE_SOUND_ID = 2001011U;
        public const uint SYSTEM_SE_UPGRADE_EFFECT_SOUND_ID = 2001020U;
        public const uint SYSTEM_SE_STATUS_UP_SOUND_ID = 2001009U;
        /// <summary>
        /// The FLIP pair (2001027, 2001028) and the FLASH pair further down (2001022, 2001023) are
        /// each consecutive.
        /// </summary>
        public const uint SYSTEM_SE_FLIP1_SOUND_ID = 2001027U;
        public const uint SYSTEM_SE_FLIP2_SOUND_ID = 2001028U;
        public const uint SYSTEM_SE_ROLL_SOUND_ID = 2001030U;
        public const uint SYSTEM_SE_GACHA_CUTIN_SOUND_ID = 2001029U;
        public const uint SYSTEM_SE_FLASH1_SOUND_ID = 2001022U;
        public const uint SYSTEM_SE_FLASH2_SOUND_ID = 2001023U;
        public const uint SYSTEM_SE_EXP_UP_SOUND_ID = 2001025U;
        public const uint SYSTEM_SE_CHARA_GET_SOUND_ID = 2001024U;
        public const uint SYSTEM_SE_SUMMON_SOUND_ID = 2001031U;
        public const uint SYSTEM_SE_RARE_STAR_SOUND_ID = 2001026U;
        public const uint SYSTEM_SE_FANFARE_SOUND_ID = 2001033U;
        public const uint SYSTEM_SE_STAMP_SOUND_ID = 2001032U;
        public const uint SYSTEM_SE_TITLE_SOUND_ID = 2001034U;

        // ガチャサウンド
        public const uint SYSTEM_VOICE_GACHA_TOP_SOUND_ID = 3120102U;
        public const uint SYSTEM_VOICE_GACHA_EXECUTE_1_SOUND_ID = 3120103U;
        public const uint SYSTEM_VOICE_GACHA_EXECUTE_2_SOUND_ID = 3120104U;
        public const uint SYSTEM_VOICE_GACHA_RESULT_1_1_SOUND_ID = 3120105U;
        public const uint SYSTEM_VOICE_GACHA_RESULT_1_2_SOUND_ID = 3120106U;
        public const uint SYSTEM_VOICE_GACHA_RESULT_2_SOUND_ID = 3120107U;
        public const uint SYSTEM_VOICE_GACHA_RESULT_3_SOUND_ID = 3120108U;
        public const uint SYSTEM_VOICE_GACHA_RESULT_4_SOUND_ID = 3120111U;
        public const uint SYSTEM_VOICE_GACHA_RESULT_5_SOUND_ID = 3120109U;
        public const uint SYSTEM_VOICE_GACHA_RESULT_6_SOUND_ID = 3120112U;
        public const uint SYSTEM_VOICE_GACHA_CUTIN_SOUND_ID = 3120110U;
        /// <summary>
        /// TAP_1 is 3120101, while TAP_2 to TAP_4 are 3120064 to 3120066. Choosing a tap voice by
        /// index therefore needs an explicit table of these four constants.
        /// </summary>
        public const uint SYSTEM_VOICE_GACHA_TAP_1_SOUND_ID = 3120101U;
        public const uint SYSTEM_VOICE_GACHA_TAP_2_SOUND_ID = 3120064U;
        public const uint SYSTEM_VOICE_GACHA_TAP_3_SOUND_ID = 3120065U;
        public const uint SYSTEM_VOICE_GACHA_TAP_4_SOUND_ID = 3120066U;
        /// <summary>
        /// The two cat voices, 3515206 and 3515106, fall among the lucky box values further down
        /// (3515101 to 3515205), so a uniqueness check has to span both groups.
        /// </summary>
        public const uint SYSTEM_VOICE_GACHA_CAT_AWAKE_SOUND_ID = 3515206U;
        public const uint SYSTEM_VOICE_GACHA_CAT_CUTIN_SOUND_ID = 3515106U;

        // ショップサウンド
        public const uint SYSTEM_VOICE_SHOP_TOP_1_SOUND_ID = 3510101U;
        public const uint SYSTEM_VOICE_SHOP_TOP_2_SOUND_ID = 3510103U;
        public const uint SYSTEM_VOICE_SHOP_TOP_3_SOUND_ID = 3510107U;
        public const uint SYSTEM_VOICE_SHOP_TOP_TAP_1_SOUND_ID = 3510108U;
        public const uint SYSTEM_VOICE_SHOP_TOP_TAP_2_SOUND_ID = 3510109U;
        public const uint SYSTEM_VOICE_SHOP_TOP_TAP_3_SOUND_ID = 3510110U;
        public const uint SYSTEM_VOICE_SHOP_TALK_1_SOUND_ID = 3510102U;
        public const uint SYSTEM_VOICE_SHOP_TALK_2_SOUND_ID = 3510106U;
        public const uint SYSTEM_VOICE_SHOP_TALK_3_SOUND_ID = 3510119U;
        public const uint SYSTEM_VOICE_SHOP_TALK_4_SOUND_ID = 3510105U;
        public const uint SYSTEM_VOICE_SHOP_TALK_5_SOUND_ID = 3510202U;
        public const uint SYSTEM_VOICE_SHOP_BUY_1_SOUND_ID = 3510117U;
        public const uint SYSTEM_VOICE_SHOP_BUY_2_SOUND_ID = 3510118U;
        public const uint SYSTEM_VOICE_SHOP_BUY_3_SOUND_ID = 3510113U;
        public const uint SYSTEM_VOICE_SHOP_BUY_4_SOUND_ID = 3510114U;
        public const uint SYSTEM_VOICE_SHOP_BUY_5_SOUND_ID = 3510115U;
        /// <summary>
        /// The two cancel voices, 3510112 and 3510121, are also far apart in value.
        /// </summary>
        public const uint SYSTEM_VOICE_SHOP_CANCEL_1_SOUND_ID = 3510112U;
        public const uint SYSTEM_VOICE_SHOP_CANCEL_2_SOUND_ID = 3510121U;
        public const uint SYSTEM_VOICE_SHOP_TAP_1_SOUND_ID = 3510104U;
        public const uint SYSTEM_VOICE_SHOP_TAP_2_SOUND_ID = 3510111U;
        public const uint SYSTEM_VOICE_SHOP_TAP_3_SOUND_ID = 3510120U;
        public const uint SYSTEM_VOICE_SHOP_TAP_4_SOUND_ID = 3510208U;
        public const uint SYSTEM_VOICE_SHOP_TAP_5_SOUND_ID = 3510209U;
        public const uint SYSTEM_VOICE_SHOP_TAP_6_SOUND_ID = 3510210U;
        public const uint SYSTEM_VOICE_SHOP_TAP_7_SOUND_ID = 3510203U;
        public const uint SYSTEM_VOICE_SHOP_TAP_8_SOUND_ID = 3510204U;
        public const uint SYSTEM_VOICE_SHOP_TAP_9_SOUND_ID = 3510205U;
        public const uint SYSTEM_VOICE_SHOP_TAP_10_SOUND_ID = 3510206U;
        public const uint SYSTEM_VOICE_SHOP_TAP_11_SOUND_ID = 3510207U;

        // メダルショップ
        public const uint SYSTEM_VOICE_MEDAL_SHOP_TOP_1_SOUND_ID = 3511101U;
        public const uint SYSTEM_VOICE_MEDAL_TOP_TAP_1_SOUND_ID = 3511103U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_TALK_1_SOUND_ID = 3511102U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_BUY_1_SOUND_ID = 3511106U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_BUY_2_SOUND_ID = 3511107U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_BUY_3_SOUND_ID = 3511108U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_BUY_4_SOUND_ID = 3511109U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_BUY_5_SOUND_ID = 3511110U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_BUY_6_SOUND_ID = 3511111U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_TAP_1_SOUND_ID = 3511104U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_TAP_2_SOUND_ID = 3511105U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_TAP_3_SOUND_ID = 3511201U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_TAP_4_SOUND_ID = 3511202U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_TAP_5_SOUND_ID = 3511203U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_TAP_6_SOUND_ID = 3511204U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_TAP_7_SOUND_ID = 3511205U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_TAP_8_SOUND_ID = 3511206U;
        public const uint SYSTEM_VOICE_MEDAL_SHOP_TAP_9_SOUND_ID = 3511208U;

        // ゴブリンショップ
        public const uint SYSTEM_VOICE_GOBLIN_SHOP_TALK_SOUND_ID = 3512101U;
        public const uint SYSTEM_VOICE_GOBLIN_SHOP_BUY_SOUND_ID = 3512105U;
        public const uint SYSTEM_VOICE_GOBLIN_SHOP_TAP_SOUND_ID = 3512102U;

        //グレムリンショップ
        public const uint SYSTEM_VOICE_GREMLIN_SHOP_TALK_SOUND_ID = 3513102U;
        public const uint SYSTEM_VOICE_GREMLIN_SHOP_BUY_SOUND_ID = 3513105U;
        public const uint SYSTEM_VOICE_GREMLIN_SHOP_TAP_SOUND_ID = 3513202U;

        //ソウルショップ
        public const uint SYSTEM_VOICE_SOUL_SHOP_TALK_SOUND_ID = 3514110U;
        public const uint SYSTEM_VOICE_SOUL_SHOP_BUY_SOUND_ID = 3514104U;
        public const uint SYSTEM_VOICE_SOUL_SHOP_TAP_1_SOUND_ID = 3514109U;
        public const uint SYSTEM_VOICE_SOUL_SHOP_TAP_2_SOUND_ID = 3514111U;

        // 月初のログインボーナスサウンド
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_APPEAR_1_SOUND_ID = 3106101U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_APPEAR_2_SOUND_ID = 3106102U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_APPEAR_3_SOUND_ID = 3106103U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_GET_1_SOUND_ID = 3106111U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_GET_2_SOUND_ID = 3106113U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_GET_3_SOUND_ID = 3106114U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_GET_4_SOUND_ID = 3106117U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_TAP_1_SOUND_ID = 3106108U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_TAP_2_SOUND_ID = 3106204U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_TAP_3_SOUND_ID = 3106205U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_TAP_4_SOUND_ID = 3106206U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_TAP_5_SOUND_ID = 3106207U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_TAP_6_SOUND_ID = 3106208U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_TAP_7_SOUND_ID = 3106209U;
        public const uint SYSTEM_VOICE_MONTHLY_LOGIN_BONUS_TAP_8_SOUND_ID = 3106212U;

        // 新規登録の初回起動ログインボーナスサウンド
        public const uint SYSTEM_VOICE_STARTUP_LOGIN_BONUS_APPEAR_1_SOUND_ID = 3107101U;
        public const uint SYSTEM_VOICE_STARTUP_LOGIN_BONUS_GET_1_SOUND_ID = 3107103U;
        public const uint SYSTEM_VOICE_STARTUP_LOGIN_BONUS_GET_2_SOUND_ID = 3107104U;
        public const uint SYSTEM_VOICE_STARTUP_LOGIN_BONUS_TAP_1_SOUND_ID = 3107102U;
        public const uint SYSTEM_VOICE_STARTUP_LOGIN_BONUS_TAP_2_SOUND_ID = 3107105U;

        // ラッキーボックスサウンド
        public const uint SYSTEM_VOICE_LUCKEY_BOX_TALK_SOUND_ID = 3515101U;
        public const uint SYSTEM_VOICE_LUCKEY_BOX_TAP_1_SOUND_ID = 3515203U;
        public const uint SYSTEM_VOICE_LUCKEY_BOX_TAP_2_SOUND_ID = 3515205U;
        public const uint SYSTEM_VOICE_LUCKEY_BOX_TAP_3_SOUND_ID = 3515204U;
        public const uint SYSTEM_VOICE_LUCKEY_BOX_TAP_4_SOUND_ID = 3515107U;
    }
}
