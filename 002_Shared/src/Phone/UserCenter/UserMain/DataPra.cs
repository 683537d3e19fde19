namespace Shared.Phone.UserCenter.UserMain
{
    /// <summary>
    /// 只有一个数据的请求参数(例如上传头像的图片数据)
    /// </summary>
    public class DataPra<T>
    {
        /// <summary>
        /// 数据
        /// </summary>
        public T Data;

        public DataPra(T i_data)
        {
            this.Data = i_data;
        }
    }
}
