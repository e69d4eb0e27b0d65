using System.Linq;
using DataWriterLib;
using DataWriterLib.Chip;
using DataWriterLib.Database;
using DataWriterUILib;
using DataWriterUILib.TreeList;
using MemoryCardChip;
using Xunit;

namespace DataWriter.Tests
{
    public class TemplateDesignerTests
    {
        [Fact]
        public void MovingAnActionUpPutsItUnderItsPreviousSiblingInTreeAndTemplate()
        {
            DataWriterDatabase.Start();
            var template = new EncodingTemplate { Name = "Admin designer template", Type = MemoryCardChipFactory.ChipType, Root = new RootChipAction() };
            var first = new WriteZoneAction { Offset = 0, Length = 8 };
            var second = new WriteZoneAction { Offset = 8, Length = 8 };
            template.Root.AddChildren(first);
            template.Root.AddChildren(second);
            EncodingTemplate.ChangeChipObjectOwner(template.Root, template);
            template.DbLayer.SaveToDB();
            Screens.SignInAdministrator();

            var screen = new EncodingTemplateDesignor();
            using (Screens.Show(screen))
            {
                screen.EnterInterface();
                screen.SetEncodingTemplate(template);
                var tree = Screens.Part<TreeListView>(screen, "tvChipObjects");
                TreeListNode root = tree.Nodes[0];
                tree.NodesSelection.Add(root.Nodes.Single(n => n.Tag == second));
                Screens.Handle(screen, "btnMoveUp_ItemClick", null);

                TreeListNode moved = Assert.Single(root.Nodes);
                Assert.Same(first, moved.Tag);
                Assert.Same(second, Assert.Single(moved.Nodes).Tag);
                Assert.True(screen.IsTemplateEdited);
                Screens.Handle(screen, "btnSave_ItemClick", null);
            }

            EncodingTemplate stored = DbLayerQueryFactory.GetInstance(true).CreateEncodingTemplateQueryDb().GetEncodingTemplateByIdentifier(template.Identifier);
            ChipAction storedFirst = Assert.Single(stored.Root.Actions);
            Assert.Equal(first.Identifier, storedFirst.Identifier);
            Assert.Equal(second.Identifier, Assert.Single(storedFirst.Actions).Identifier);
        }
    }
}
