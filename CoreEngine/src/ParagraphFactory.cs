/*
 * Builds an empty paragraph wrapper for the running application type: Word or DevExpress (with
 * null document and data item). Any other type returns null.
 */
using Core.Common;

namespace Core.Engine
{
    public static class ParagraphFactory
    {
        public static ISmartParagraph CreateInstence()
        {
            ISmartParagraph p = null;
            switch (Config.AppplicationType)
            {
                case AppType.Word:
                    p = new WordParagraph();
                    break;
                case AppType.AtomicScribbler:
                    p = new DevExpressParagraph(null, null);
                    break;
            }
            return p;
        }
    }
}
