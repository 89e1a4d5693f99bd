/*
 * Flattens count rows (CountStruct) into simple pairs of text in DSList, one pair per row or one
 * per paragraph fragment of a row. Each fill method calls Flush first, so DSList holds only the
 * latest fill and never grows across calls. The grid overloads walk the rows in the grid's current
 * sort order and leave out rows the grid filters away. The list overload takes every row in list
 * order. What Value1 and Value2 mean depends on which method filled them.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;

namespace Core.Engine
{
    /// <summary>
    /// A pair of texts with no fixed meaning: UpdatePunctuation stores a flag and a word, while
    /// both Update overloads store a word and a fragment.
    /// </summary>
    public class DataLite
    {
        public string Value1 { get; set; }
        public string Value2 { get; set; }
        public DataLite(string Value1, string Value2)
        {
            this.Value1 = Value1;
            this.Value2 = Value2;
        }
    }

    public class DatasourceHidden
    {
        #region "Member Variables"

        /// <summary>
        /// Public and filled in place, so a caller holding this list sees each refill without
        /// rebinding.
        /// </summary>
        public List<DataLite> DSList = new List<DataLite>();

        #endregion

        #region "Constructor Section"

        public DatasourceHidden()
        {
        }

        #endregion

        public void Flush()
        {
            DSList.Clear();
        }

        public void UpdatePunctuation(List<CountStruct> coreDatasource , GridView view)
        {
            this.Flush();

            CountStruct coreDSRow = null;
            int lRowCount = view.DataRowCount;
            for (int i = 0; i < lRowCount; i++)
            {
                // Turns the visible row number into the row's index in coreDatasource, so a sorted
                // or filtered grid still reads the right source row; coreDatasource has to be the
                // list the grid shows.
                int tmpindex = view.GetDataSourceRowIndex(i);
                coreDSRow = coreDatasource[tmpindex];
                if (coreDSRow != null)
                {
                    // Here Value1 holds the punctuation flag and Value2 the word, which is the
                    // reverse of where Update puts the word.
                    DSList.Add(new DataLite( coreDSRow.PunctuationFlag, 
                        coreDSRow.Word1 ) );
                }
            }
        }
    
        public void Update(List<CountStruct> coreDatasource , GridView view)
        {
            this.Flush();

            CountStruct coreDSRow = null;
            int lRowCount = view.DataRowCount;
            for (int i = 0; i < lRowCount; i++)
            {
                int tmpindex = view.GetDataSourceRowIndex(i);
                coreDSRow = coreDatasource[tmpindex];
                if (coreDSRow != null)
                {
                    String word = coreDSRow.Word1;
                    // A row with paragraphs gives one pair per paragraph fragment, each with the
                    // row's word. For example, a row with two fragments adds two pairs with the
                    // same Value1. A row without paragraphs adds one pair from its own fragment.
                    if (coreDSRow.ParagraphList.Count > 0)
                    {
                        for (int j = 0; j < coreDSRow.ParagraphList.Count; j++)
                        {
                            string sentence = coreDSRow.ParagraphList[j].Fragment;
                            DSList.Add(new DataLite(word,sentence));
                        }
                    }
                    else
                    {
                        String sentence = coreDSRow.Fragment;
                        DSList.Add(new DataLite(word,sentence));
                    }
                }
            }
        }
    
        /// <summary>
        /// Gives the same pairs as the grid overload, but for every row of coreDatasource in its
        /// own order, with no grid sorting or filtering.
        /// </summary>
        public void Update(List<CountStruct> coreDatasource)
        {
            this.Flush();

            CountStruct coreDSRow = null;
            int lRowCount = coreDatasource.Count;
            for (int i = 0; i < lRowCount; i++)
            {
                coreDSRow = coreDatasource[i];
                if (coreDSRow != null)
                {
                    String word = coreDSRow.Word1;
                    for (int j = 0; j < coreDSRow.ParagraphList.Count; j++)
                    {
                        string sentence = coreDSRow.ParagraphList[j].Fragment;
                        DSList.Add(new DataLite(word,sentence));
                    }
                    // Checked after the loop, which adds nothing for an empty ParagraphList, so
                    // each row still gives at least one pair.
                    if (coreDSRow.ParagraphList.Count == 0)
                        DSList.Add(new DataLite(word, coreDSRow.Fragment));
                }
            }
        }
    }
}
