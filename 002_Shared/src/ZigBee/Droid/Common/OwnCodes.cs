/*
 * Sample code: an ARGB color packer, a stub property and three ways to filter empty strings from
 * the same fixed six-element array, each printing to the console and then waiting on Console.Read.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using ZigBee.Device;
using Newtonsoft.Json.Linq;
using System.Linq;
using Shared.Phone.UserCenter;

namespace ZigBee.Droid.Common
{
    public class OwnCodes
    {
        #region 我的测试方法
        //以RGB格式显示颜色
        uint GetColorByRGB(byte R, byte G, byte B)
        {
            // Packs fully opaque alpha with the three channels: R 0x12, G 0x34 and B 0x56 give
            // 0xFF123456.
            return (uint)(0xFF000000 + R * 0x010000 + G * 0x000100 + B);
        }


        /// <summary>
        /// The setter discards its value and the getter always returns 0; the attribute keeps
        /// Newtonsoft.Json from serializing the property.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int OnOffStatus
        {
            set
            {

            }
            get
            {
                return 0;
            }
        }



        /// <summary>
        /// 实例3：过滤掉空字符串 PS:通过linq
        /// </summary>
        private static void FilterOutEmptyStrings1()
        {
            string[] strArr = new string[] { "", "111", "", "222", "", "333" };
            Console.WriteLine("输出带有空字符串的数组：");
            foreach (string str in strArr)
            {
                Console.WriteLine(str);
            }
            Console.WriteLine("-------------------------------------------");
            // Keeps the entries that are neither null nor empty: of the six, 111, 222 and 333
            // remain.
            strArr = strArr.Where(s => !string.IsNullOrEmpty(s)).ToArray();
            Console.WriteLine("输出过滤掉空字符串的数组：");
            foreach (string str in strArr)
            {
                Console.WriteLine(str);
            }
            // Blocks until a character is read from standard input.
            Console.Read();
        }

        /// <summary>
        /// 实例3：过滤掉空字符串 PS:通过lambda
        /// </summary>
        public void FilterOutEmptyStrings2()
        {
            string[] strArr = new string[] { "", "111", "", "222", "", "333" };
            List<string> list = new List<string>();
            // list gathers the entries for which IsNullOrEmpty is true, here the three empty
            // strings; the loop below prints strArr, which this step leaves unchanged.
            strArr.ToList().ForEach(s =>
            {
                if (string.IsNullOrEmpty(s))
                {
                    list.Add(s);
                }
            });
            foreach (string str in strArr)
            {
                Console.WriteLine(str);
            }
            Console.Read();
        }

        /// <summary>
        /// 实例3：过滤掉空字符串 PS:通过正常写法
        /// </summary>
        public void FilterOutEmptyStrings3()
        {

            string[] strArr = new string[] { "", "111", "", "222", "", "333" };
            Console.WriteLine("输出带有空字符串的数组：");
            foreach (string str in strArr)
            {
                Console.WriteLine(str);
            }
            Console.WriteLine("-------------------------------------------");


            #region 方案1
            // Gives the same result as the LINQ version, built with an explicit loop and then
            // copied back into strArr.
            List<string> newStrArr = new List<string>();
            foreach (string str in strArr)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    newStrArr.Add(str);
                }
            }
            strArr = newStrArr.ToArray();
            #endregion

            Console.WriteLine("输出过滤掉空字符串的数组：");
            foreach (string str in strArr)
            {
                Console.WriteLine(str);
            }
            Console.Read();
        }
        #endregion
    }

}
