/*
 * Gives each game sound and music track one static method. Each picks the classic clip name or its
 * "_c" variant from AmberExecute.IsClassic(). P_ methods go through SoundManager.PlaySound and M_
 * methods through PlayMusic. Callers such as the hidden blocks call these instead of passing clip
 * names, so the variant choice lives in one place.
 */
using Rooster;
using AmberGame;

public class SoundUtils
{
    //----------------------------------- Play Sound--------------------------------------------------------------

    public static void P_1Up()
    {
        // The classic flag is read on every call, so a mode change applies to the next sound with
        // no caching to reset.
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic()? "smb_1-up" : "smb_1-up_c");
    }

    public static void P_BrowserFire()
    {
        // Every clip here needs both a plain and a "_c" version registered with SoundManager; if
        // either is missing, only that mode is affected.
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_bowserfire" : "smb_bowserfire_c");
    }

    public static void P_BreakBlock()
    {
        // Each P_ method is a single PlaySound call with no volume or callback, unlike the menu
        // click calls.
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_breakblock" : "smb_breakblock_c");
    }

    public static void P_Bump()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_bump" : "smb_bump_c");
    }

    public static void P_Coin()
    {
        // The suffix rule is the same across methods: "smb_coin" in classic mode and "smb_coin_c"
        // otherwise.
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_coin" : "smb_coin_c");
    }

    public static void P_End_Castle()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_end_castle" : "smb_end_castle_c");
    }

    public static void P_EndGames()
    {
        // The method name and clip key differ here: P_EndGames plays "smb_endgame".
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_endgame" : "smb_endgame_c");
    }

    public static void P_FireBall()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_fireball" : "smb_fireball_c");
    }

    public static void P_FireWorks()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_fireworks" : "smb_fireworks_c");
    }

    public static void P_FlagPole()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_flagpole" : "smb_flagpole_c");
    }

    public static void P_GameOver()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_gameover" : "smb_gameover_c");
    }

    public static void P_JumpSmall()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_jump-small" : "smb_jump-small_c");
    }

    public static void P_JumpSuper()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_jump-super" : "smb_jump-super_c");
    }

    public static void P_Kick()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_kick" : "smb_kick_c");
    }

    public static void P_Mariodie()
    {
        // Renaming a clip means changing both strings in the ternary.
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_mariodie" : "smb_mariodie_c");
    }

    public static void P_Pipe()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_pipe" : "smb_pipe_c");
    }

    public static void P_PowerUp()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_powerup" : "smb_powerup_c");
    }

    public static void P_PowerUpAppear()
    {
        // The hidden mushroom and star blocks play this at the top of their bounce, before the
        // block drops back.
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_powerup_appears" : "smb_powerup_appears_c");
    }

    public static void P_StageClear()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_stage_clear" : "smb_stage_clear_c");
    }

    public static void P_Stomp()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_stomp" : "smb_stomp_c");
    }

    public static void P_Vine()
    {
        SoundManager.Instance.PlaySound(AmberExecute.IsClassic() ? "smb_vine" : "smb_vine_c");
    }
    

    //------------------------------------------ Play Music-----------------------------------------------

    public static void M_Castle()
    {
        // Music goes through PlayMusic rather than PlaySound, so it follows the music setting and
        // StopAllMusic, which the map screen calls on start.
        SoundManager.Instance.PlayMusic(AmberExecute.IsClassic() ? "sp_music_castle" : "sp_music_castle_c");
    }

    public static void M_Down()
    {
        SoundManager.Instance.PlayMusic(AmberExecute.IsClassic() ? "sp_music_down" : "sp_music_down_c");
    }

    public static void M_Up()
    {
        SoundManager.Instance.PlayMusic(AmberExecute.IsClassic() ? "sp_music_up" : "sp_music_up_c");
    }

    public static void M_Star()
    {
        // Selected by the same IsClassic check as the sounds; only the "sp_music_" key prefix
        // differs.
        SoundManager.Instance.PlayMusic(AmberExecute.IsClassic() ? "sp_music_star" : "sp_music_star_c");
    }
}
