/*
 * Reads a text file line by line through a StreamReader for ITextFile callers. Open must come
 * first, ReadLine returns null at end of file, and Close releases the reader.
 */
using System;
using System.IO;

namespace Api
{
    public class DefaulTextFile : ITextFile
    {
        StreamReader __mReadStream;
        public DefaulTextFile()
        {
        }
        public bool Open(string pFileName)
        {            
            __mReadStream = new System.IO.StreamReader(pFileName);
            if (__mReadStream == null)
            {   
                throw new System.ArgumentNullException("Open", "null == __mReadStream");
            }
            return true;
        }        
        public string ReadLine()
        {
            return __mReadStream.ReadLine();
        }
        public void Close()
        {
            __mReadStream.Close();
        }       
    }
}
