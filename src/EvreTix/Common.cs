/*
 * Small shared helpers: a lenient object-to-int conversion used when reading database rows, and an
 * empty access-rule hook.
 */
using System;

namespace EvreTix.Common
{
    public class DataConverter
    {
        //转为整数，null、空或不是数字时为 0
        public static int CLng(object input)
        {
            int result;
            int.TryParse(Convert.ToString(input), out result);
            return result;
        }
    }

    public class function
    {
        //后台访问规则，这部分程序没有另定规则
        public static void AccessRulo()
        {
        }
    }
}
