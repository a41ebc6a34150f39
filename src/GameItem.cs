/*
 * Models a game's cheat and save data as a tree: a GameItem owns GameFolders, each folder owns
 * GameFiles, and each file owns CheatItems, with BackupItems kept alongside. Setting SaveHeader
 * also derives the game Code from the header's four gamecode bytes. The Copy methods rebuild the
 * folder and file tree level by level, while the other methods walk it to count cheats, list file
 * names or find a file. The ToString overloads and GetSelectedUserCheats turn the tree into
 * XML-shaped strings by plain concatenation.
 */
using System;
using System.Collections.Generic;

using DSCommunicator;
using System.IO;

namespace DSSaveEditor
{
    /// <summary>
    /// Describes one backup by its file, its timestamp text and a description.
    /// </summary>
    public class BackupItem
    {
        public string BackupFile { get; set; }
        public string Timestamp { get; set; }
        public string Description { get; set; }

        public BackupItem()
        {
        }
    }

    /// <summary>
    /// Root of the tree; the constructor creates empty folder and backup lists, so the walking
    /// methods can loop without null checks unless a caller replaces those lists.
    /// </summary>
    public class GameItem 
    {
        public GameItem()
        {
            GameFolders = new List<GameFolder>();
            Backups = new List<BackupItem>();
        }

        public string Code { get; set; }
        public string Name { get; set; }
        public string ROMID { get; set; }
        public int HeaderCRC { get; set; }
        public string CardID { get; set; }
        public string Title { get; set; }
        public string SaveChipID { get; set; }
        /// <summary>
        /// Both EEPROM values are read live through SaveHeader, so they reflect whatever header was
        /// last assigned.
        /// </summary>
        public uint EepRomSize { get { return SaveHeader.Header.eepromSize; } }
        public uint EepRomType { get { return SaveHeader.Header.eepromType; } }
        public byte[] RSeqeunce;
        public byte[] XORStream;
        public byte[] XORStreamRD;
        public byte[] XORStreamWR;
        public int Type;
        public List<GameFolder> GameFolders { get; set; }

        DSCommunicator.SFM_SaveHeader m_saveHeader;
        public SFM_SaveHeader SaveHeader
        {
            set
            {
                // Each gamecode byte becomes one character; bytes 0x41, 0x42, 0x43, 0x44 give the
                // Code "ABCD".
                this.Code = string.Format("{0}{1}{2}{3}", 
                    (char)value.Header.gamecode[0], 
                    (char)value.Header.gamecode[1],
                    (char)value.Header.gamecode[2],
                    (char)value.Header.gamecode[3]
                    );
                m_saveHeader = value;
            }

            get
            {
                return m_saveHeader;
            }
        }

        public List<BackupItem> Backups { get; set; }

        public string Description { get; set; }
        public bool LocalCheatExists=false;

        public override string ToString()
        {
            return ToString(false);
        }
        
        public string ToString(List<string> selectedSaveFiles)
        {
            string strResult = "<files><game>" + Code + "</game>";
            foreach (string file in selectedSaveFiles)
                strResult += "<file><filename>" + file + "</filename></file>";
            return strResult + "</files>";
        }

        /// <summary>
        /// With true, only files that hold at least one selected cheat are listed; with false,
        /// every file is.
        /// </summary>
        public string ToString(bool bSelectedCheatFilesOnly)
        {
            return ToString(GetSaveFiles(bSelectedCheatFilesOnly));
        }

        /// <summary>
        /// Copies only the fields set here; identifiers such as ROMID, the save header and the
        /// backups start at their defaults. The byte arrays are assigned by reference, so the copy
        /// and the source share them, while folders are rebuilt through GameFolder.Copy.
        /// </summary>
        internal static GameItem Copy(GameItem gameItem)
        {
            GameItem newGameItem = new GameItem();
            newGameItem.Code = gameItem.Code;
            newGameItem.Name = gameItem.Name;
            newGameItem.RSeqeunce = gameItem.RSeqeunce;
            newGameItem.Type = gameItem.Type;
            newGameItem.XORStream = gameItem.XORStream;
            newGameItem.XORStreamRD = gameItem.XORStreamRD;
            newGameItem.XORStreamWR = gameItem.XORStreamWR;
            newGameItem.Description = gameItem.Description;

            foreach (GameFolder folder in gameItem.GameFolders)
            {
                newGameItem.GameFolders.Add(GameFolder.Copy(folder));
            }
            newGameItem.Client = gameItem.Client;
            newGameItem.LocalCheatExists = gameItem.LocalCheatExists;
            return newGameItem;
        }

        /// <summary>
        /// Sums the cheat counts of every file in every folder, whether or not a cheat is selected.
        /// </summary>
        internal int GetCheatCount()
        {
            int count = 0;
            foreach (GameFolder folder in this.GameFolders)
            {
                foreach (GameFile file in folder.GameFiles)
                {
                    count += file.Cheats.Count;
                }
            }
            return count;
        }

        internal List<CheatItem> GetAllCheats()
        {
            List<CheatItem> cheats = new List<CheatItem>();
            foreach (GameFolder folder in this.GameFolders)
            {
                foreach (GameFile file in folder.GameFiles)
                {
                    cheats.AddRange(file.Cheats);
                }
            }

            return cheats;
        }

        public string Client { get; set; }

        internal List<string> GetSaveFiles()
        {
            return GetSaveFiles(false);
        }

        /// <summary>
        /// Keeps folder and file order, and a name that appears in two folders is added twice.
        /// </summary>
        internal List<string> GetSaveFiles(bool bOnlySelectedCheats)
        {
            List<string> files = new List<string>();
            foreach (GameFolder folder in this.GameFolders)
            {
                foreach (GameFile file in folder.GameFiles)
                {
                    if (!bOnlySelectedCheats || file.Cheats.Exists(cheat => cheat.Selected))
                        files.Add(file.Name);
                }
            }
            return files;

        }

        /// <summary>
        /// Only the file-name part of saveFile is compared, so "dir/a.sav" matches a GameFile named
        /// "a.sav"; the first match across folders wins, and null means none matched.
        /// </summary>
        internal GameFile GetGameFile(string saveFile)
        {
            foreach (GameFolder folder in this.GameFolders)
            {
                foreach (GameFile file in folder.GameFiles)
                {
                    if (file.Name == Path.GetFileName(saveFile))
                        return file;
                }
            }
            return null;
        }

        internal string GetSelectedUserCheats()
        {
            // Only a game with exactly one folder yields cheats; none or several folders give an
            // empty string.
            if (this.GameFolders == null || this.GameFolders.Count != 1)
                return "";

            GameFolder folder = this.GameFolders[0];
            int iSelected = 0;
            string strCheats = "<files>";
            foreach (GameFile file in folder.GameFiles)
            {
                // Every file in the folder gets an element, even one with no selected cheats.
                strCheats += "<file><filename>" + file.Name + "</filename>";
                foreach (CheatItem item in file.Cheats)
                {
                    if (item.Selected == true)
                    {
                        iSelected++;
                        foreach (CheatCode code in item.CheatCodes)
                        {
                            // Each code of a selected cheat goes in its own cheats element.
                            strCheats += "<cheats>" + code.ToString(false) + "</cheats>";
                        }
                    }
                }
                strCheats += "</file>";
            }
            // An empty string, not an empty files element, signals that no cheat was selected.
            if (iSelected > 0)
                return strCheats + "</files>";

            return "";
        }
    }

    public class GameFolder
    {
        public GameFolder()
        {
            this.GameFiles = new List<GameFile>();
        }

        public string Suffix { get; set; }
        public List<GameFile> GameFiles { get; set; }
        public int Options { get; set; }

        internal static GameFolder Copy(GameFolder folder)
        {
            GameFolder newFolder = new GameFolder();
            newFolder.Suffix = folder.Suffix;
            // Replaces the list the constructor made, so the copy starts empty before the files
            // are added.
            newFolder.GameFiles = new List<GameFile>();
            foreach (GameFile file in folder.GameFiles)
            {
                newFolder.GameFiles.Add(GameFile.Copy(file));
            }
            newFolder.Options = folder.Options;
            return newFolder;
        }

        /// <summary>
        /// Adds up the cheats of this folder's files and returns the total as a boxed int.
        /// </summary>
        internal object GetCheatsCount()
        {
            int count = 0;
            foreach (GameFile file in this.GameFiles)
            {
                count += file.Cheats.Count;
            }
            return count;
        } 
    }

    public class GameFile
    {
        public GameFile()
        {
            this.Cheats = new List<CheatItem>();
        }

        public string Name { get; set; }
        public List<CheatItem> Cheats { get; set; }

        /// <summary>
        /// Builds a new cheat list filled through CheatItem.Copy, so the new file does not share
        /// the source's list.
        /// </summary>
        internal static GameFile Copy(GameFile file)
        {
            GameFile newFile = new GameFile();
            newFile.Name = file.Name;
            foreach (CheatItem cheat in file.Cheats)
            {
                newFile.Cheats.Add(CheatItem.Copy(cheat));
            }
            return newFile;
        }
    }
}
