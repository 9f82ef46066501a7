using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.T2D;
using ValreFen;

namespace StarterGame2D
{
    /// <summary>
    /// High-score screen: the ten names and scores of the current mode's table. Name letter i of
    /// entry r is the sprite "Name r.i", with the regions GUIHighScoreEnter uses for letters; the
    /// score is seven digit sprites "Score r.i", sprite 6 leftmost as in the game screen. B returns
    /// to the screen it came from.
    /// </summary>
    public class GUIHighScore : GUISceneview, IGUIScreen
    {
        bool fromOptions;
        /// <summary>
        /// Cleared by the first Back, so a repeated press cannot load a second scene.
        /// </summary>
        bool selectAllowed = true;

        public GUIHighScore(bool FromOptions)
        {
            GUIStyle style = new GUIStyle();
            Name = "HighScore";
            Style = style;
            Folder = GUICanvas.Instance;
            fromOptions = FromOptions;

            string[] names = Game.Instance.dataGame.Name;
            int[] scores = Game.Instance.dataGame.HighScore;
            if (Properties.Type == Properties.GameType.TimeAttack)
            {
                names = Game.Instance.dataGame.TimeAttackName;
                scores = Game.Instance.dataGame.TimeAttackHighScore;
            }

            for (int r = 0; r <= 9; r++)
            {
                for (int i = 0; i <= 9; i++)
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Name" + r + "." + i).MaterialRegionIndex = i < names[r].Length ? LetterRegion(names[r][i]) : 62;

                // Scores of eight digits or more show 9999999, as on the game screen.
                string score = scores[r].ToString();
                score = score.Length >= 8 ? "9999999" : score.PadLeft(7, '0');
                for (int i = 0; i <= 6; i++)
                    TorqueObjectDatabase.Instance.FindObject<T2DStaticSprite>("Score" + r + "." + i).MaterialRegionIndex = score[6 - i] - '0';
            }

            InputMap.BindCommand(FBEngine.playerManager.OnlyPlayer, 2048, null, Back); //B
        }

        /// <summary>
        /// A to Z are regions 0 to 25, a to z 26 to 51 and 0 to 9 52 to 61; anything else is the
        /// blank region 62.
        /// </summary>
        private static int LetterRegion(char c)
        {
            if (c >= 'A' && c <= 'Z') return c - 'A';
            if (c >= 'a' && c <= 'z') return c - 'a' + 26;
            if (c >= '0' && c <= '9') return c - '0' + 52;
            return 62;
        }

        private void Back()
        {
            if (selectAllowed)
            {
                selectAllowed = false;
                if (fromOptions)
                    Game.Instance.LoadNewScene("HighScore", "Options");
                else
                    Game.Instance.LoadNewScene("HighScore", "Main");
                MarkForDelete = true;
            }
        }
    }
}
