using System;
using System.Xml;
using DSCommunicator;
using Xunit;

namespace DSSaveEditor.Tests
{
    public class ModelTests
    {
        static CheatItem Cheat(string id, bool selected, params string[] codes)
        {
            var cheat = new CheatItem(id, "desc " + id, "") { Selected = selected };
            foreach (var code in codes)
                cheat.CheatCodes.Add(new CheatCode(CodeType.Plain, code));
            return cheat;
        }

        static GameFile File(string name, params CheatItem[] cheats)
        {
            var file = new GameFile { Name = name };
            file.Cheats.AddRange(cheats);
            return file;
        }

        static GameItem Game(params GameFile[][] folders)
        {
            var game = new GameItem { Code = "ABCD" };
            foreach (var files in folders)
            {
                var folder = new GameFolder();
                folder.GameFiles.AddRange(files);
                game.GameFolders.Add(folder);
            }
            return game;
        }

        [Fact]
        public void CheatTextRendersCodesInOrderAndOnlyWhenSelected()
        {
            var cheat = Cheat("1", false, "1111 2222", "3333 4444");
            var nl = Environment.NewLine;

            Assert.Equal("1111 2222" + nl + "3333 4444" + nl, cheat.ToEditableString());
            Assert.Equal("", cheat.ToString());
            cheat.Selected = true;
            Assert.Equal("1111 22223333 4444", cheat.ToString());
            Assert.Equal("<![CDATA[1111 2222]]><![CDATA[3333 4444]]>", cheat.ToString(true));
        }

        [Fact]
        public void CopiesOwnTheirListsAndStartUnselected()
        {
            var cheat = Cheat("1", true, "1111");
            cheat.CheatCodes[0].ListValues.Add("a");
            var game = Game(new[] { File("save.dat", cheat) });

            var copy = GameItem.Copy(game);
            var copiedCheat = copy.GameFolders[0].GameFiles[0].Cheats[0];
            copy.GameFolders[0].GameFiles.Add(File("other.dat"));
            copiedCheat.CheatCodes.Add(new CheatCode(CodeType.Plain, "2222"));
            copiedCheat.CheatCodes[0].ListValues.Add("b");

            Assert.Single(game.GameFolders[0].GameFiles);
            Assert.Single(cheat.CheatCodes);
            Assert.Single(cheat.CheatCodes[0].ListValues);
            Assert.False(copiedCheat.Selected);
            Assert.Equal("1111", copiedCheat.CheatCodes[0].ToString(false));
        }

        [Fact]
        public void SaveHeaderGivesCodeAndEepRom()
        {
            var header = new SFM_SaveHeader();
            header.Header.gamecode = new[] { (byte)'A', (byte)'B', (byte)'C', (byte)'D', (byte)'E' };
            header.Header.eepromSize = 0x10000;
            header.Header.eepromType = 2;

            var game = new GameItem { SaveHeader = header };

            Assert.Equal("ABCD", game.Code);
            Assert.Equal(0x10000u, game.EepRomSize);
            Assert.Equal(2u, game.EepRomType);
        }

        [Fact]
        public void CountsAndLookUpsSpanAllFolders()
        {
            var game = Game(new[] { File("a.dat", Cheat("1", false), Cheat("2", false)) },
                            new[] { File("b.dat", Cheat("3", false)), File("c.dat") });

            Assert.Equal(3, game.GetCheatCount());
            Assert.Equal(2, (int)game.GameFolders[0].GetCheatsCount());
            Assert.Equal(new[] { "1", "2", "3" }, game.GetAllCheats().ConvertAll(c => c.Id));
            Assert.Same(game.GameFolders[1].GameFiles[0], game.GetGameFile("/tmp/saves/b.dat"));
            Assert.Null(game.GetGameFile("B.dat"));
        }

        [Fact]
        public void ToStringListsAllFilesOrThoseWithSelectedCheats()
        {
            var game = Game(new[] { File("a.dat", Cheat("1", false)), File("b.dat", Cheat("2", true)) },
                            new[] { File("c.dat") });

            Assert.Equal("<files><game>ABCD</game><file><filename>a.dat</filename></file><file><filename>b.dat</filename></file>"
                + "<file><filename>c.dat</filename></file></files>", game.ToString());
            Assert.Equal("<files><game>ABCD</game><file><filename>b.dat</filename></file></files>", game.ToString(true));
        }

        [Fact]
        public void SelectedUserCheatsNeedOneFolderAndASelectedCheat()
        {
            var game = Game(new[] { File("a.dat", Cheat("1", true, "1111", "2222"), Cheat("2", false, "3333")), File("b.dat") });

            Assert.Equal("<files><file><filename>a.dat</filename><cheats>1111</cheats><cheats>2222</cheats></file>"
                + "<file><filename>b.dat</filename></file></files>", game.GetSelectedUserCheats());
            new XmlDocument().LoadXml(game.GetSelectedUserCheats());
            game.GameFolders[0].GameFiles[0].Cheats[0].Selected = false;
            Assert.Equal("", game.GetSelectedUserCheats());
            game.GameFolders[0].GameFiles[0].Cheats[0].Selected = true;
            game.GameFolders.Add(new GameFolder());
            Assert.Equal("", game.GetSelectedUserCheats());
        }
    }
}
