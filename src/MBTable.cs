/*
 * Shared data types. MBTable describes one entry of the Modbus register table, Deviceinfo keeps
 * the selected and connected device in static fields, and Common_Validate checks typed text.
 */
using System;
using System.Text.RegularExpressions;

namespace STEP
{
    /// <summary>
    /// Modbus地址列表中的一项：寄存器地址、长度、范围、显示方式及显示控件。
    /// 为结构体，查找不到时 FirstOrDefault 返回 addr == 0 的项。
    /// </summary>
    public struct MBTable
    {
        public UInt16 addr;         //寄存器地址
        public UInt16 length;       //寄存器个数
        public bool sign;           //有符号数
        public long Min;            //最小值
        public long Max;            //最大值
        public int Disptype;        //显示方式，见DispData
        /// <summary>
        /// AddMTable sets this to MBList.Count before adding the entry.
        /// </summary>
        public int valueindex;      //在MBValue和MBDTValue中的序号
        public object[] console;    //显示该值的控件
    }

    /// <summary>
    /// 当前选择的设备
    /// </summary>
    public static class Deviceinfo
    {
        public static string CurrentDeviceName;     //设备型号
        public static UInt16 CurrentDeviceCode;     //设备代码，寄存器150
        public static byte CurrentDeviceAddr;       //已连接设备的站号
    }

    public static class Common_Validate
    {
        /// <summary>
        /// 整数，可带负号
        /// </summary>
        public static bool IsNumberSign(string text)
        {
            // Accepts "-12" and "007" but rejects "", "+3" and "1.5". Length is unlimited, so too
            // many digits still pass.
            return Regex.IsMatch(text, "^-?[0-9]+$");
        }
    }
}
