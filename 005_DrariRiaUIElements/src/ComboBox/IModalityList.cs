namespace DrariRia.UIElements.ComboBox
{
    /// <summary>
    /// Modality 列表接口
    /// </summary>
    public interface IModalityList
    {
        /// <summary>
        /// 分隔字符串
        /// </summary>
        string splitString { get; set; }

        /// <summary>
        /// 是否单选
        /// </summary>
        bool RadioControl { get; set; }

        /// <summary>
        /// 显示文本
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// 全选
        /// </summary>
        void SelectAll();

        /// <summary>
        /// 全否
        /// </summary>
        void Clear();

        /// <summary>
        /// Modality 字符串
        /// </summary>
        string ModalityString { get; set; }
    }
}
