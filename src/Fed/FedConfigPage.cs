/*
 * Presents a range of another paginator's pages as a document of its own. The 1-based PageRange is
 * turned into 0-based indexes, page requests are shifted by the start index, and size and source
 * pass through to the wrapped paginator.
 */
using System.Windows.Documents;
using System.Windows.Controls;
using System;

namespace FentaTra.Fed
{
    public class FedConfigPage : DocumentPaginator
    {
        int _startIndex, _endIndex;
        private DocumentPaginator _paginator;

        /// <summary>
        /// The end is clamped to the wrapped document's last page. PageFrom 2 and PageTo 5 over 3
        /// pages give indexes 1 and 2, so PageCount is 2 and GetPage(0) returns original page index
        /// 1.
        /// </summary>
        public FedConfigPage(DocumentPaginator paginator, PageRange pageRange)
        {
            _startIndex = pageRange.PageFrom - 1;
            _endIndex = pageRange.PageTo - 1;
            _paginator = paginator;
            _endIndex = Math.Min(_endIndex, _paginator.PageCount - 1);
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            // Return requested page:
            return _paginator.GetPage(pageNumber + _startIndex);
        }

        public override bool IsPageCountValid
        {
            get { return true; }
        }

        public override int PageCount
        {
            get
            {
                // If selection starts behind the original pages
                if (_startIndex > _paginator.PageCount - 1)
                {
                    return 0;
                }

                // If selection is empty
                if (_startIndex > _endIndex)
                {
                    return 0;
                }

                return _endIndex - _startIndex + 1;
            }
        }

        public override System.Windows.Size PageSize
        {
            get { return _paginator.PageSize; }
            set { _paginator.PageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return _paginator.Source; }
        }
    }
}
