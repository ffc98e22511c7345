/*
 * Declares a disposable type that can be used in a using block. It holds start and stop tick
 * fields, a description and a limit tick that starts at 200, and its constructor and Dispose
 * bodies are empty.
 */
using System;
using System.Diagnostics;
using UnityEngine;

namespace Api
{
    public class Stopwatch : IDisposable
    {
        private long mStartTick;
        private long mStopTick;       
        private string mDescription;
        private long mLimitTick = 200L;
        public Stopwatch(string pDescription, long limitTick = 200L)
        {            
        }

        public void Dispose()
        {            
        }        
    }
}
