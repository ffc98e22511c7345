/*
 * Converts between DateTime values and counts of seconds or milliseconds since the Unix epoch, and
 * measures the time to the next midnight or weekday from Singleton<SyncTime>.Instance.Now. The
 * epoch conversions first pass their input through ToUniversalTime, which leaves DateTime.MinValue
 * and MaxValue at the extremes instead of shifting them. TimeOutChecker and TimeOutCheckerNoSafe
 * report when a fixed span has passed since their last positive answer, then restart the span from
 * that moment.
 */
using System;
namespace Api
{
    public class UtilTime
    {
        private static readonly DateTime mTimeEpoch             = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);        
        /// <summary>
        /// Millisecond spans from the epoch to DateTime.MaxValue and MinValue; the minimum is
        /// negative.
        /// </summary>
        private static readonly long mTimeEpochMilliMax         = (DateTime.MaxValue - mTimeEpoch).Ticks / TimeSpan.TicksPerMillisecond;
        private static readonly long mTimeEpochMilliMin         = (DateTime.MinValue - mTimeEpoch).Ticks / TimeSpan.TicksPerMillisecond;
        
        /// <summary>
        /// An explicit static constructor, even an empty one, makes the field initializers above
        /// run just before the class is first used.
        /// </summary>
        static UtilTime(){}
        public static DateTime TIMEEPOCH_BASICTIME { get { return mTimeEpoch; } }
        public static long TIMESPINTERVAL_MILLISECONDS_MAX { get { return mTimeEpochMilliMax; } }
        public static long TIMESPINTERVAL_MILLISECONDS_MIN { get { return mTimeEpochMilliMin; } }        

        /// <summary>
        /// 전역 시간을 로컬 시간으로 변환
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static DateTime ToLocalTime(DateTime time)
        {
            // == ignores Kind, so a MinValue or MaxValue of any kind is relabelled Local without
            // an offset shift, keeping these sentinels at the extremes.
            if (DateTime.MinValue == time)
            {
                return DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Local);
            }
            else if (DateTime.MaxValue == time)
            {
                return DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Local);
            }
            return time.ToLocalTime();
        }

        /// <summary>
        /// 타임을 전역 시간으로 변환
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static DateTime ToUniversalTime(DateTime time)
        {
            if (DateTime.MinValue == time)
            {
                return DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);
            }
            else if(DateTime.MaxValue == time)
            {
                return DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
            }            
            // For other values, DateTime.ToUniversalTime treats a Kind of Unspecified as local
            // time.
            return time.ToUniversalTime();
        }

        /// <summary>
        /// 현재 타임으로 부터 1970.1.1 00:00 까지의 시간 밀리초 단위(양수가 나온다.)
        /// </summary>
        /// <returns></returns>
        public static long ToMillisecondsSinceEpoch(DateTime baseTime)
        {
            DateTime toTime = ToUniversalTime(baseTime);
            // Integer division truncates toward zero, and times before the epoch give negative
            // results; one day after the epoch gives 86,400,000.
            return (toTime - TIMEEPOCH_BASICTIME).Ticks / TimeSpan.TicksPerMillisecond;
        }
        /// <summary>
        /// Convert seconds on time from 1970.1.1 00:00, can use to DateTime object.
        /// </summary>
        public static DateTime IntToTime(int seconds)
        {
            // The result has Kind Utc, so 60 gives one minute past the epoch.
            return UtilTime.TIMEEPOCH_BASICTIME.AddSeconds(seconds);
        }
        /// <summary>
        /// Convert Int64(milliseconds) on time from 1970.1.1 00:00, can use to DateTime object.
        /// </summary>
        public static DateTime Int64ToTime(long milliseconds)
        {
            return UtilTime.TIMEEPOCH_BASICTIME.AddMilliseconds(milliseconds);
        }
        /// <summary>
        /// Converter Local Time
        /// </summary>
        public static DateTime IntToLocalTime(int seconds)
        {            
            return IntToTime(seconds).ToLocalTime();
        }

        /// <summary>
        /// Convert time to seconds on, based time 1970.1.1 00:00, argument must be UTC(call ToUniversalTime function).
        /// </summary>
        public static int TimeToSeconds(DateTime baseTime)
        {
            DateTime toTime = ToUniversalTime(baseTime);
            // Math.Floor rounds times before the epoch down, so half a second before it gives -1
            // rather than 0.
            return (int)Math.Floor((toTime - TIMEEPOCH_BASICTIME).TotalSeconds);
        }

        public static int TimeToMinutes(DateTime baseTime)
        {
            DateTime toTime = ToUniversalTime(baseTime);
            return (int)Math.Floor((toTime - TIMEEPOCH_BASICTIME).TotalMinutes);
        }

        public static int DayOfOldTime(DateTime pTime)
        {
            // Date strips the time of day, so 10 minutes past midnight against 10 minutes before
            // it counts as 1 day; a pTime later than now gives a negative count.
            DateTime now = Singleton<SyncTime>.Instance.Now;            
            // Counts whole calendar days between the two dates, measured
            // against synced time.
            int DayOfOldTime = (now.Date - pTime.Date).Days;

            return DayOfOldTime;
        }        

        public static string TimeToTrimString(DateTime time)
        {
            // Gives yyyyMMdd with zero padding, so year 5, month 3, day 7 gives "00050307".
            string ret = time.Year.ToString("0000");
            ret += time.Month.ToString("00");
            ret += time.Day.ToString("00");

            return ret;
        }

        public static long GetNextDayOfWeekRemainTick(DayOfWeek dayOfWeek)
        {            
            DateTime now = Singleton<SyncTime>.Instance.Now;            
            // The count runs to midnight at the start of the next matching weekday, and the result
            // is in milliseconds.
            DateTime standDayOfWeek = new DateTime(now.Year, now.Month, now.Day, 0,0,0);                        

            // 자정이 지나면 ++
            if(standDayOfWeek.DayOfWeek == dayOfWeek && standDayOfWeek < now)
            {
                standDayOfWeek = standDayOfWeek.AddDays(1);
            }

            // 찾을 요일 찾기
            while(standDayOfWeek.DayOfWeek != dayOfWeek)
            {
                // At most six steps are needed. Monday 10:00 asking for Monday lands on the next
                // Monday, 158 hours ahead, giving 568,800,000.
                standDayOfWeek = standDayOfWeek.AddDays(1);
            }
            
            long remainTick = standDayOfWeek.Ticks - now.Ticks;

            remainTick /= TimeSpan.TicksPerMillisecond;

            return remainTick;

        }

        public static long GetMidnightToRemainTick()
        {
            DateTime now = Singleton<SyncTime>.Instance.Now;
            DateTime midnight = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);

            // At exactly midnight the result is 0; otherwise it counts to the following midnight,
            // so 23:00 gives 3,600,000 ms.
            if (midnight < now)
            {
                midnight = midnight.AddDays(1);
            }
            
            long remainTick = midnight.Ticks - now.Ticks;
            
            remainTick /= TimeSpan.TicksPerMillisecond;

            return remainTick;
        }

        public static uint MilliSecondsToSeconds(uint milliSeconds)
        {
            // Integer division truncates, so 1999 gives 1.
            return milliSeconds / 1000u;
        }
    }

    /// <summary>
    /// Reports true once the span has passed since the last true result. mBeginTimeTick starts at
    /// 0, so the first call with any current time returns true.
    /// </summary>
    public class TimeOutChecker
    {
        private long mLimitTimeLength;
        private long mBeginTimeTick;

        public TimeOutChecker(int seconds = 3000)
        {
            // The value is multiplied by 10,000 ticks per millisecond, so the default 3000 is a 3
            // second span; a negative argument throws.
            mLimitTimeLength = seconds * 10000L;
            if(mLimitTimeLength < 0)
            {
                throw new System.Exception("Time Over Value = " + seconds);
            }
        }

        public bool IsTimeOut(DateTime now)
        {
            long tick = now.Ticks;

            if (mBeginTimeTick + mLimitTimeLength < tick)
            {
                if (mBeginTimeTick + mLimitTimeLength < tick)
                {
                    // Interlocked.Exchange stores now as the new start of the span, so the next
                    // true comes only after another full span.
                    System.Threading.Interlocked.Exchange(ref mBeginTimeTick, tick);
                    return true;
                }
            }
            return false;
        }
    }
    
    public class TimeOutCheckerNoSafe
    {
        private long mLimitTimeLength;
        private long mBeginTimeTick;

        public TimeOutCheckerNoSafe(int seconds = 3)
        {
            // 10,000,000 ticks make one second, so the default 3 is also a 3 second span; unlike
            // TimeOutChecker, the argument counts whole seconds.
            mLimitTimeLength = seconds * 10000000L;
            if (mLimitTimeLength < 0)
            {
                throw new System.Exception("Time Over Value = " + seconds);
            }
        }

        public bool IsTimeOut(DateTime now)
        {
            long tick = now.Ticks;

            if (mBeginTimeTick + mLimitTimeLength < tick)
            {
                if (mBeginTimeTick + mLimitTimeLength < tick)
                {
                    // Plain assignment restarts the span, with no interlocked write.
                    mBeginTimeTick = tick;
                    return true;
                }
            }
            return false;
        }
    }
}
