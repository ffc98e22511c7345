/*
 * Reads a text table file line by line through any ITextFile type. It can skip a leading header
 * line, splits each remaining line into fields, drops lines whose first field equals the comment
 * marker, and hands every other field array to ITextTable.OnFetch.
 */
using System;
using System.Text.RegularExpressions;

namespace Api
{
    public class TextTableLoader
    {
        public delegate string[] CommandLineParser(string line);

        public static bool Load<TFile>(string file, string comment, ITextTable textTable, CommandLineParser fnCommandLine, bool hasTableString = true) where TFile : ITextFile, new()
        {            
            ITextFile reader = new TFile();
            if (reader.Open(file) == false)            
                return false;

            string line = string.Empty;
            // With hasTableString set, the first line is read and discarded, and a file with no
            // lines at all makes Load return false.
            if (hasTableString)
            {
                line = reader.ReadLine();
                if (line == null)                
                    return false;                
            }

            while ((line = reader.ReadLine()) != null)
            {
                var parsed = fnCommandLine(line);
                // Only an exact match of the whole first field counts as a comment. The parser
                // must return at least one element.
                if (comment == parsed[0])
                {
                    continue;
                }

                textTable.OnFetch(parsed);
            }

            reader.Close();
            return true;
        }

        public static bool Load<TFile>(string file, string spliter, string comment, ITextTable textTable, bool hasTableString = true) where TFile : ITextFile, new()
        {            
            ITextFile reader = new TFile();
            if (reader.Open(file) == false)            
                return false;

            string line = string.Empty;
            if (hasTableString)
            {
                line = reader.ReadLine();
                if (line == null)                
                    return false;                
            }

            var regex = new Regex(spliter);
            while ((line = reader.ReadLine()) != null)
            {
                // Splits into at most 3 parts, and the third keeps the rest of the line. With
                // spliter "\t", the line "a\tb\tc\td" gives "a", "b" and "c\td".
                string[] split = regex.Split(line, 3);
                if (comment == split[0])
                {
                    continue;
                }

                textTable.OnFetch(split);
            }

            reader.Close();
            return true;
        }
    }
}
