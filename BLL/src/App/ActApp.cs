using CL.BaseModel;
using DAL.App;

namespace BLL.App
{
    /// <summary>
    /// 快厉终端应用
    /// </summary>
    public class ActApp
    {
        /// <summary>
        /// 初始化数据库
        /// </summary>
        /// <returns></returns>
        public Rslt<string> InitDB()
        {
            return dalApp.InitDB();
        }

        /// <summary>
        /// 数据库是否已存在
        /// </summary>
        /// <returns></returns>
        public bool IsDbExists()
        {
            return dalApp.IsDbExists();
        }

        /// <summary>
        /// A field initializer runs before any constructor body, so dalApp is set before InitDB or
        /// IsDbExists can run.
        /// </summary>
        DalApp dalApp = new DalApp();
    }
}
