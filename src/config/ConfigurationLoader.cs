using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using HauntedHouse.display;
using HauntedHouse.Resources;
using HauntedHouse.model;
using HauntedHouse.model.objects;
using HauntedHouse.model.items;
using HauntedHouse.model.npcs;

namespace HauntedHouse.config {

    /// <summary>
    /// Loads the configuration file.
    /// </summary>
    class ConfigurationLoader {
        
        /// <summary>
        /// The object definitions.  This is a map of
        /// Integers to GameObjectDefinitions, using the object
        /// type as a key.
        /// </summary>
        private readonly Dictionary<int, GameObjectDefinition> gameObjectDefinitions = new Dictionary<int, GameObjectDefinition>();

        /// <summary>
        /// The item definitions.  This is a map
        /// of Integers to ItemDefinitions, using
        /// the item type as a key.
        /// </summary>
        private readonly Dictionary<int, ItemDefinition> itemDefinitions = new Dictionary<int, ItemDefinition>();

        /// <summary>
        /// The directory where the game's resources
        /// (sprites and configuration files) are stored.
        /// </summary>
        private string workingDirectory = ".\\";

        /// <summary>
        /// The NPC definitions.  This is a map of
        /// Integers to NpcDefinitions, using the 
        /// npc type as a key.
        /// </summary>
        private readonly Dictionary<int, NpcDefinition> npcDefinitions = new Dictionary<int, NpcDefinition>();

        /// <summary>
        /// The path to the configuration file
        /// and to the sprites.
        /// </summary>
        public string WorkingDirectory {
            set { workingDirectory = value; }
            get { return workingDirectory; }
        }

        /// <summary>
        /// Gets the definition of the game object with the given id.
        /// </summary>
        /// <param name="id">The object's id.</param>
        /// <returns>The game object definition with the given id.</returns>
        public GameObjectDefinition getObjectDefinition(int id) {
            GameObjectDefinition definition;
            // Unknown ids fall back to the shared default definition instead of throwing, so
            // callers get a definition even for an id that was never loaded.
            if (this.gameObjectDefinitions.TryGetValue(id, out definition)) {
                return definition;
            } else {
                return ConfigurationDefaults.DEFAULT_OBJECT_DEFINITION;
            }
        }

        /// <summary>
        /// Loads the game's game object definitions from 
        /// an XML document.
        /// </summary>
        /// <param name="document">The document.</param>
        private void loadGameObjects(XmlDocument document) {
            // The inner try skips a single bad entry and loading goes on. A missing child element,
            // a non-integer id or an id already present makes Dictionary.Add or the parse throw,
            // so that object is dropped silently and for duplicate ids the first one wins.
            try {
                //select every object element from the document
                XmlNodeList gameObjectNodes = document.GetElementsByTagName("object");
                //for each of the node elements
                foreach(XmlNode gameObjectNode in gameObjectNodes) {
                    try {
                        //retrieve the object's id
                        int objectType = int.Parse(gameObjectNode.SelectSingleNode("id").InnerText);
                        //retrieve the object's sprite
                        Sprite sprite = getSpriteData(gameObjectNode.SelectSingleNode("sprites"));
                        //construct a new object definition
                        GameObjectDefinition definition = new GameObjectDefinition(objectType, this.getLocalizedString(gameObjectNode.SelectSingleNode("name")), sprite);
                        //add the definition to the dictionary
                        gameObjectDefinitions.Add(objectType, definition);
                    } catch(Exception) {
                    }
                }
            } catch(Exception) {
            }
        }
        
        /// <summary>
        /// Gets the definition of the item with the given id.
        /// </summary>
        /// <param name="id">The item id.</param>
        /// <returns>The definition of the item with the given id.</returns>
        public ItemDefinition getItemDefinition(int id) {
            ItemDefinition definition;
            if (this.itemDefinitions.TryGetValue(id, out definition)) {
                return definition;
            } else {
                return ConfigurationDefaults.DEFAULT_ITEM_DEFINITION;
            }
        }
        
        /// <summary>
        /// Loads the game's items configuration from an XML 
        /// document.
        /// </summary>
        /// <param name="document">The document.</param>
        private void loadItems(XmlDocument document) {
            // Same skip-on-error rules as the object loader: a malformed item is dropped silently
            // and the first item with a given id wins.
            try {
                //select every item element from the document
                XmlNodeList itemNodes = document.GetElementsByTagName("item");
                //for each of the item nodes
                foreach(XmlNode itemNode in itemNodes) {
                    try {
                        //retrieve the item's id
                        int itemType = int.Parse(itemNode.SelectSingleNode("id").InnerText);
                        //retrieve the item's sprite
                        Sprite sprite = getSpriteData(itemNode.SelectSingleNode("sprites"));
                        //construct a new item definition
                        ItemDefinition definition = new ItemDefinition(itemType, this.getLocalizedString(itemNode.SelectSingleNode("name")), sprite);
                        //add the definition to the dictionary
                        itemDefinitions.Add(itemType, definition);
                    } catch(Exception) {
                    }
                }
            } catch(Exception) {
            }
        }
        
        /// <summary>
        /// Reads all of the game's configuration files
        /// into memory.
        /// </summary>
        public void load() {
            bool useEmbedded = false;
            if (useEmbedded) {
                this.loadNpcs(this.loadDocument(Config.Npcs));
                this.loadGameObjects(this.loadDocument(Config.Objects));
                this.loadItems(this.loadDocument(Config.Items));
            } else {
                // Paths are relative to the process's current directory. The folder two levels up
                // is tried first, and .\Resources\ is used only when that folder does not exist.
                string uriBase = "..\\..\\Resources\\";
                if (!Directory.Exists(uriBase)) {
                    uriBase = ".\\Resources\\";
                }
                // Each category fills its own dictionary, so the order of these calls does not
                // matter. Malformed XML in an existing file throws out of load(), because the
                // parse happens outside the loaders' try blocks.
                this.loadNpcs(this.loadDocumentFromFile(uriBase + "Npcs.xml"));
                this.loadGameObjects(this.loadDocumentFromFile(uriBase + "Objects.xml"));
                this.loadItems(this.loadDocumentFromFile(uriBase + "Items.xml"));
            }

        }
        
        /// <summary>
        /// Loads an XML document from a file.
        /// </summary>
        /// <param name="uri">The relative path to the document.</param>
        /// <returns>The XML document.</returns>
        private XmlDocument loadDocumentFromFile(string uri) {
            XmlDocument document = new XmlDocument();
            // With no resolver the parser does not fetch external DTDs or entities that the file
            // refers to.
            document.XmlResolver = null;
            // A missing file gives an empty document. GetElementsByTagName then finds nothing,
            // that category stays empty, and every lookup in it returns the default.
            if (!File.Exists(uri)) {
                return document;
            }
            document.Load(uri);
            return document;
        }
        
        /// <summary>
        /// Loads an XML document.
        /// </summary>
        /// <param name="xml">The document's text.</param>
        /// <returns>The loaded XML document.</returns>
        private XmlDocument loadDocument(string xml) {
           XmlDocument document = new XmlDocument();
           // Same no-resolver setting as the file variant; malformed text throws XmlException to
           // the caller.
           document.XmlResolver = null;
           document.LoadXml(xml);
           return document;
        }
        
        /// <summary>
        /// Creates a LocalizedString from an XML node.
        /// </summary>
        /// <param name="namesNode">The node.</param>
        /// <returns>The LocalizedString</returns>
        private LocalizedString getLocalizedString(XmlNode namesNode) {
            LocalizedString name = new LocalizedString();
            // Each child element's local name becomes the key and its text the value. A null node
            // throws here, and the calling loader catches it and drops the whole entry.
            foreach (XmlNode nameNode in namesNode.ChildNodes) {
                name.Add(nameNode.LocalName, nameNode.InnerText);
            }
            return name;
        }
        
        /// <summary>
        /// Creates a sprite from an XML node.
        /// </summary>
        /// <param name="spritesNode">The XML node.</param>
        /// <returns>The sprite.</returns>
        private Sprite getSpriteData(XmlNode spritesNode) {
            // Parses each <sprite>'s <characters> text as brace-delimited rows of quoted cells
            // separated by a comma and a space. Example: "{'#', ' '}, {',', '#'}" splits on "},"
            // into two rows, and the leading brace and any '}' are stripped. The cells then split
            // on "'," to give a 2x2 grid: '#',' ' over ',','#'. A sprite without a <characters>
            // child throws, dropping the entry.
            XmlNodeList textSpritesNodeList = spritesNode.SelectNodes("sprite");
            // One grid per <sprite> node; with no <sprite> children the array is empty.
            char[][,] textSprites = new char[textSpritesNodeList.Count][,];
            int spriteIndex = 0;
            foreach(XmlNode textSpriteNode in textSpritesNodeList) {
                string charText = textSpriteNode.SelectSingleNode("characters").InnerText;
                // The text must not end with "},". The empty last piece would make Substring(1)
                // throw and drop the whole entry.
                string[] charRowText = Regex.Split(charText, Regex.Escape("},"));
                for (int i = 0; i < charRowText.Length; i ++) {
                    string charColText = charRowText[i].Trim().Substring(1).Replace("}", "");
                    // A comma cell written ',' would be cut apart by the split below. Its quoted
                    // form is first marked as '\,' and turned back into a plain comma after
                    // splitting.
                    charColText = charColText.Replace("','", @"'\,'");
                    string[] charCols = Regex.Split(charColText, Regex.Escape("',"));

                    // Row count is fixed by the number of row pieces. Column count starts from the
                    // first row and is widened below if a later row has more cells.
                    if (textSprites[spriteIndex] == null) {
                        textSprites[spriteIndex] = new Char[charRowText.Length, charCols.Length];
                    }
                    // Widening copies the old cells into a new array. Rows shorter than the widest
                    // keep their trailing cells as '\0', not spaces.
                    if (textSprites[spriteIndex].GetLength(1) < charCols.Length) {
                        char[,] bigger = new Char[charRowText.Length, charCols.Length];
                        for (int r = 0; r < textSprites[spriteIndex].GetLength(0); r ++) {
                            for (int c = 0; c < textSprites[spriteIndex].GetLength(1); c ++) {
                                bigger[r, c] = textSprites[spriteIndex][r, c];
                            }
                        }
                        textSprites[spriteIndex] = bigger;
                    }
                    for (int j = 0; j < charCols.Length; j ++) {
                        string cellText = charCols[j].Trim().Substring(1).Replace(@"\,", ",").Replace("'", "");
                        // A cell with nothing left after stripping quotes, such as '', becomes a
                        // space. Longer cell text keeps only its first character.
                        if (cellText.Length == 0) {
                            textSprites[spriteIndex][i, j] = ' ';
                        } else {
                            textSprites[spriteIndex][i, j] = cellText.ToCharArray()[0];
                        }
                    }
                }
                spriteIndex ++;
            }
            
            Sprite sprite = new Sprite(textSprites);
            XmlNode backgroundNode = spritesNode.SelectSingleNode("backgroundColor");
            // Both colors are optional. When present they must parse as a byte (0-255), or the
            // exception drops the whole entry in the calling loader.
            if (backgroundNode != null) {
                sprite.colorBackground(Byte.Parse(backgroundNode.InnerText));
            }
            XmlNode foregroundNode = spritesNode.SelectSingleNode("foregroundColor");
            if (foregroundNode != null) {
                sprite.colorForeground(Byte.Parse(foregroundNode.InnerText));
            }
            return sprite;
        }

        /// <summary>
        /// Returns a string used when debugging the game.
        /// </summary>
        /// <returns>The debug string.</returns>
        public override string ToString() {
            return "ConfigurationLoader";
        }

        /// <summary>
        /// Gets the definition of the NPC with the given ID.
        /// </summary>
        /// <param name="id">The NPC's id.</param>
        /// <returns>The NPC definition.</returns>
        public NpcDefinition getNpcDefinition(int id) {
            NpcDefinition definition;
            if (this.npcDefinitions.TryGetValue(id, out definition)) {
                return definition;
            } else {
                return ConfigurationDefaults.DEFAULT_NPC_DEFINITION;
            }
        }

        /// <summary>
        /// Gets the number of available NPC definitions.
        /// </summary>
        /// <returns>The number of available NPC definitions.</returns>
        public int getNpcDefinitionCount() {
            // Counts loaded NPCs only. It equals the highest id plus one only when ids run from 0
            // to n-1 without gaps.
            return this.npcDefinitions.Count;
        }

        /// <summary>
        /// Loads the game's NPC definitions from an XML 
        /// document.
        /// </summary>
        /// <param name="document">The document.</param>
        private void loadNpcs(XmlDocument document) {
            try {
                //select every npc element from the document
                XmlNodeList npcNodes = document.GetElementsByTagName("npc");
                //for each of the NPC nodes
                foreach(XmlNode npcNode in npcNodes) {
                    try {
                        //retrieve the npc's id
                        int npcType = int.Parse(npcNode.SelectSingleNode("id").InnerText);
                        //retrieve the npc's sprite
                        Sprite sprite = getSpriteData(npcNode.SelectSingleNode("sprites"));
                        //retrieve all of the npc's attributes
                        int hitpoints = int.Parse(npcNode.SelectSingleNode("hitpoints").InnerText);
                        // All seven stats are required integers. If any element is missing or not
                        // an int, the NPC is skipped.
                        int power = int.Parse(npcNode.SelectSingleNode("power").InnerText);
                        int points = int.Parse(npcNode.SelectSingleNode("points").InnerText);
                        int speed = int.Parse(npcNode.SelectSingleNode("speed").InnerText);
                        int shooting = int.Parse(npcNode.SelectSingleNode("shoot").InnerText);
                        int shootingRange = int.Parse(npcNode.SelectSingleNode("range").InnerText);
                        int level = int.Parse(npcNode.SelectSingleNode("minimumLevel").InnerText);
                        //construct a new npc definition
                        NpcDefinition definition = new NpcDefinition(npcType, this.getLocalizedString(npcNode.SelectSingleNode("name")), sprite, hitpoints, power, points, speed, shooting, shootingRange, level);
                        //add the definition to the dictionary
                        npcDefinitions.Add(npcType, definition);
                    } catch(Exception) {
                    }
                }
            } catch(Exception) {
            }
        }
    }
}
