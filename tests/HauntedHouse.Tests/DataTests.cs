/*
 * Checks the loaded game data and the string resources against what the rest of the code relies
 * on. Every NPC and item id the code asks for must have its own definition. Names and strings must
 * follow the UI language and fall back to English. Every translation must keep each placeholder
 * its English text uses. Each test loads its own ConfigurationLoader or reads the resource manager
 * directly.
 */
using System.Globalization;
using System.Collections;
using System.Linq;
using System.Resources;
using System.Threading;
using HauntedHouse.config;
using HauntedHouse.model.level;
using HauntedHouse.model.npcs;
using HauntedHouse.Resources;
using Xunit;

namespace HauntedHouse.Tests
{
    public class DataTests
    {
        [Fact]
        public void theGameDataDefinesEveryIdTheCodeAsksFor()
        {
            ConfigurationLoader loader = new ConfigurationLoader();
            loader.load();

            // Ids 0 to 7 must each have a real definition rather than the shared default, and each
            // sprite has either 1 or 8 frames.
            for (int id = 0; id <= 7; id++)
            {
                NpcDefinition npc = loader.getNpcDefinition(id);
                Assert.NotSame(ConfigurationDefaults.DEFAULT_NPC_DEFINITION, npc);
                Assert.Contains(npc.Sprite.TextSprites.Length, new[] { 1, 8 });
            }
            // At least one enemy the level generator picks from must be allowed on level 1, and id
            // 6 must have a non-zero shoot setting.
            Assert.Contains(DefaultLevelGenerator.ENEMIES, id => loader.getNpcDefinition(id).MinimumLevel <= 1);
            Assert.NotEqual(0, loader.getNpcDefinition(6).ShootSetting);
            for (int id = 0; id <= 2; id++)
            {
                Assert.NotSame(ConfigurationDefaults.DEFAULT_ITEM_DEFINITION, loader.getItemDefinition(id));
            }
            // Object 0, used as the exit, must be one character: Single enumerates every element
            // of the two-dimensional frame.
            Assert.Single(loader.getObjectDefinition(0).Sprite.TextSprites[0]);
        }

        [Fact]
        public void namesFollowTheUILanguageAndFallBackToEnglish()
        {
            ConfigurationLoader loader = new ConfigurationLoader();
            loader.load();
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            // The UI culture is per-thread and tests run one after another, so it is restored in
            // finally even when an assertion fails.
            try
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("fr");
                Assert.Equal("Fantôme", loader.getNpcDefinition(0).Name.ToString());
                Assert.Equal("Vous avez gagné !", Strings.YouWin);
                // There is no Italian text, so the English name is used, and id 99 yields the name
                // Unknown.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("it");
                Assert.Equal("Ghost", loader.getNpcDefinition(0).Name.ToString());
                Assert.Equal("Unknown", loader.getNpcDefinition(99).Name.ToString());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }

        [Fact]
        public void everyLanguageHasEveryStringWithItsPlaceholders()
        {
            // False for tryParents stops a missing translation from quietly inheriting the English
            // value, so the empty check below catches it.
            ResourceSet english = Strings.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, false);
            foreach (string language in new[] { "es", "fr", "de" })
            {
                ResourceSet translated = Strings.ResourceManager.GetResourceSet(CultureInfo.GetCultureInfo(language), true, false);
                foreach (DictionaryEntry entry in english)
                {
                    string text = translated.GetString((string)entry.Key);
                    Assert.False(string.IsNullOrEmpty(text), language + " " + entry.Key);
                    // A placeholder is only required in a translation when the English text
                    // contains it.
                    foreach (string placeholder in new[] { "%name%", "%damage%", "%points%", "%item%", "%amount%" }.Where(((string)entry.Value).Contains))
                    {
                        Assert.Contains(placeholder, text);
                    }
                }
            }
        }
    }
}
