using System;
using System.IO;
using System.Xml.Serialization;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using StarterGame2D;
using Xunit;
using Color = StarterGame2D.Properties.BubbleColor;
using static Tests.Harness;

namespace Tests
{
    /// <summary>A driver that plays the program as a person does, on pad 0 (the keyboard).</summary>
    public abstract class Player : Driver
    {
        protected static string Scene { get { return Harness.Scene; } }

        protected void WaitScene(string scene) { WaitUntil(() => Scene == scene); }

        /// <summary>Start screen: any button, then Y goes on without a save.</summary>
        protected void ToMainMenu()
        {
            WaitScene("start");
            Press(A);
            WaitTicks(2);
            Press(Y);
            WaitScene("mainMenu");
        }

        /// <summary>Paid, with a save: a press at the start screen loads it and opens the main menu.</summary>
        protected void ToMainMenuWithSave()
        {
            Microsoft.Xna.Framework.GamerServices.Guide.SimulateTrialMode = false;
            WaitScene("start");
            Press(A);
            WaitScene("mainMenu");
        }

        /// <summary>Holds the stick toward an angle (degrees clockwise from up) until the cannon points there.</summary>
        protected void Turn(float angle)
        {
            double radians = MathHelper.ToRadians(angle);
            InputMap.Hold(0, StickX, (float)Math.Sin(radians));
            InputMap.Hold(0, StickY, (float)Math.Cos(radians));
            WaitUntil(() => Math.Abs(Find<T2DSceneObject>("Cannon").Rotation - angle) < 0.5f && !Moving);
            InputMap.Release(0, StickX);
            InputMap.Release(0, StickY);
            WaitTicks(2);
        }

        private static bool Moving
        {
            get { return Grid.cannon != null && Grid.cannon.Moving; }
        }

        /// <summary>Main menu: turns the cannon to a mode's sector and presses A.</summary>
        protected void Choose(float angle)
        {
            Turn(angle);
            Press(A);
        }

        /// <summary>From the start to level 1-1, until play begins.</summary>
        protected void ToLevel()
        {
            ToMainMenu();
            Press(A);
            WaitScene("levelSelect");
            Press(A);
            WaitUntil(() => Properties.State == Properties.GameState.Gameplay);
        }

        /// <summary>From the start through the endless options, with a wall type, into play.</summary>
        protected void ToEndlessOptionsLevel(float mode, int wallType)
        {
            ToMainMenu();
            Choose(mode);
            WaitScene("endlessOptions");
            for (int wall = 1; wall < wallType; wall++)
                Press(Right);
            Press(A);
            WaitUntil(() => Properties.State == Properties.GameState.Gameplay);
        }

        protected static Color ColorOf(string name)
        {
            return Find<T2DSceneObject>(name).Components.FindComponent<Bubble>().Color;
        }

        /// <summary>Aims and fires the loaded bubble, then waits until it has landed or gone.</summary>
        protected void Shoot(float angle)
        {
            Turn(angle);
            WaitUntil(Grid.AllowFire);
            Press(A);
            WaitUntil(() => Find<T2DSceneObject>("ShotBubble") == null);
            WaitTicks(60);
        }

        /// <summary>
        /// Brings a bubble of one of the colours into the cannon by the swaps, firing others away
        /// (down), and tells which it is. Few are fired, since every sixth shot moves the grid in.
        /// </summary>
        protected Color Load(params Color[] colors)
        {
            for (int tries = 0; tries < 4 && Array.IndexOf(colors, ColorOf("ShootBubble")) < 0; tries++)
            {
                if (Array.IndexOf(colors, ColorOf("XBubble")) >= 0) Press(X);
                else if (Array.IndexOf(colors, ColorOf("YBubble")) >= 0) Press(Y);
                else if (Array.IndexOf(colors, ColorOf("BBubble")) >= 0) Press(B);
                else Shoot(180);
            }
            Assert.Contains(ColorOf("ShootBubble"), colors);
            return ColorOf("ShootBubble");
        }

        protected static float Volume(AudioCategory category)
        {
            return ((float[])typeof(AudioCategory).GetField("_volume", System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance).GetValue(category))[0];
        }

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Data.GameData));

        /// <summary>The one save the program writes under the save folder the harness gave the run.</summary>
        public static string SavePath(string folder)
        {
            string[] saves = Directory.GetFiles(folder, "*.xml", SearchOption.AllDirectories);
            Assert.Single(saves);
            return saves[0];
        }

        /// <summary>Writes a save where the program keeps it, after letting the program make it.</summary>
        public static void MakeSave(string folder, Data.GameData data)
        {
            Harness.Play<CreateSave>(folder);
            WriteSave(folder, data);
        }

        public static void WriteSave(string folder, Data.GameData data)
        {
            using (Stream stream = File.Create(SavePath(folder)))
                Serializer.Serialize(stream, data);
        }

        public static Data.GameData ReadSave(string folder)
        {
            using (Stream stream = File.OpenRead(SavePath(folder)))
                return (Data.GameData)Serializer.Deserialize(stream);
        }

        /// <summary>Paid: a button, then Start creates the save; then Exit.</summary>
        public class CreateSave : Player
        {
            protected override void Script()
            {
                Microsoft.Xna.Framework.GamerServices.Guide.SimulateTrialMode = false;
                WaitScene("start");
                Press(A);
                WaitTicks(2);
                Press(Start);
                WaitScene("mainMenu");
                Choose(180);
                ExpectExit();
            }
        }
    }
}
