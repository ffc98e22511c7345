using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Api
{
    /// <summary>
    /// 타입을 변환하는 제너릭 클래스
    /// </summary>
    public class GenericConverter
    {
        /// <summary>
        /// 객체를 컨버팅한다.
        /// </summary>
        /// <typeparam name="T">IConvertible 인터페이스를 사용하는 타입</typeparam>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static T Parse<T>(object pValue) where T : IConvertible
        {
            // ChangeType uses the current culture, so "1.5" can parse differently by locale; a
            // null value throws for value types.
            return (T)Convert.ChangeType(pValue, typeof(T));
        }

        /// <summary>
        /// 객체를 컨버팅한다.
        /// </summary>
        /// <typeparam name="T">IConvertible 인터페이스를 사용하는 타입</typeparam>
        /// <param name="value"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static T Parse<T>(string value, IFormatProvider format) where T : IConvertible
        {
            return (T)Convert.ChangeType(value, typeof(T), format);
        }

        /// <summary>
        /// 객체를 컨버팅한다.
        /// </summary>
        /// <param name="pType"></param>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static object Parse(Type pType, object pValue)        
        {
            TypeConverter TypeConverter = TypeDescriptor.GetConverter(pType);
            // Goes through TypeDescriptor, so converters added with RegisterTypeConverter are used
            // here.
            return TypeConverter.ConvertFrom(pValue);
        }

        /// <summary>
        /// 커스텀 타입컨버터를 등록한다.
        /// </summary>
        /// <typeparam name="T">대상 타입</typeparam>
        /// <typeparam name="TC">대상 TypeConverter</typeparam>
        public static void RegisterTypeConverter<T, TC>() where TC : TypeConverter
        {
            // The registration is process-wide and applies to every later TypeDescriptor lookup
            // for T.
            TypeDescriptor.AddAttributes(typeof(T), new TypeConverterAttribute(typeof(TC)));
        }
        /// <summary>
        /// 바이트 배열을 클래스로 변환
        /// </summary>
        /// <param name="pBuffer"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object ByteToClass(byte[] pBuffer, object value)
        {
            // Pinning keeps the buffer from moving while its bytes are copied. The buffer must
            // hold at least the marshaled size of value's type, and value must be a class with
            // sequential or explicit layout.
            GCHandle gcHandle = GCHandle.Alloc(pBuffer, GCHandleType.Pinned);
            IntPtr ptr = gcHandle.AddrOfPinnedObject();
            Marshal.PtrToStructure(ptr, value);
            gcHandle.Free();

            return value;
        }
    }
}
