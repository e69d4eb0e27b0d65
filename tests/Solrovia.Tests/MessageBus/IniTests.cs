using System;
using System.Collections.Generic;
using Solrovia.Server.Ini;
using Xunit;

namespace Solrovia.Tests
{
    public class IniTests
    {
        private static List<IniSection> read(bool caseSensitive, params string[] text)
        {
            var sections = new List<IniSection> { new IniSection(null, caseSensitive) };
            foreach (var raw in text)
            {
                var line = new IniLine(raw, caseSensitive);
                if (line.LineType == IniLineType.SectionHeader)
                    sections.Add(new IniSection(line, caseSensitive));
                else
                    sections[sections.Count - 1].Add(line);
            }
            return sections;
        }

        [Fact]
        public void LinesFormSectionsOfKeysAndValues()
        {
            var sections = read(true, "; top comment", "[Server]", "Name = \"local=host\"", "Port=9000", "Port=9001", "not a setting", "[Client] trailing", "name = ' spaced '");

            Assert.Equal(new[] { "", "Server", "Client" }, sections.ConvertAll(s => s.SectionName));
            Assert.Equal(IniLineType.None, sections[0].GetLines()[0].LineType);
            Assert.Equal("local=host", sections[1].GetSingleLine("Name").Value);
            Assert.Equal("9000", sections[1].GetSingleLine("Port").Value);
            Assert.Equal(new[] { "9000", "9001" }, Array.ConvertAll(sections[1].GetLines("Port"), l => l.Value));
            Assert.Null(sections[1].GetSingleLine("name"));
            Assert.Equal(" spaced ", sections[2].GetSingleLine("name").Value);
        }

        [Fact]
        public void CaseInsensitiveSectionsFindKeysInAnyCase()
        {
            var sections = read(false, "[SERVER]", "Name=Main");

            Assert.Equal("server", sections[1].SectionName);
            Assert.Equal("Main", sections[1].GetSingleLine("NAME").Value);
        }

        [Fact]
        public void HeaderOnlyFirstAndKeysWithoutEqualsSign()
        {
            var section = new IniSection(new IniLine("[a]"));
            Assert.Throws<ArgumentException>(() => section.Add(new IniLine("[b]")));
            Assert.Throws<ArgumentOutOfRangeException>(() => new IniLine("a=b", "c"));
            Assert.Equal("k = \" v \"", new IniLine("k", " v ").Line);
        }
    }
}
