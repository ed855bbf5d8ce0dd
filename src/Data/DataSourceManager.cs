/*
 * Reads DataSource.xml from the program's base directory again on every call. It turns the Brand
 * rows into BrandEntity objects, or finds the first ColumnType row with a given id. Nothing is
 * cached, so each lookup parses the whole file again. A missing table leaves Tables[...] null, and
 * its .Rows then throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace SollaDex.Data
{
    /// <summary>
    /// Reads the brands and column types from DataSource.xml beside the program.
    /// </summary>
    public static class DataSourceManager
    {
        private static DataSet ReadDataSource()
        {
            DataSet dataSource = new DataSet();
            // The path is built from the AppDomain base directory, not the working directory, so
            // the file beside the executable is found wherever the program starts.
            dataSource.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataSource.xml"));
            return dataSource;
        }

        public static List<BrandEntity> GetBrandList()
        {
            List<BrandEntity> brands = new List<BrandEntity>();
            // Brands keep the row order of the XML file.
            foreach (DataRow row in ReadDataSource().Tables["Brand"].Rows)
            {
                BrandEntity brand = new BrandEntity();
                brand.BrandID = Convert.ToInt32(row["BrandID"]);
                brand.BrandName = Convert.ToString(row["BrandName"]);
                brands.Add(brand);
            }
            return brands;
        }

        /// <summary>
        /// Returns null when no column type has the given id.
        /// </summary>
        public static ColumnTypeEntity GetColumnType(int columnTypeID)
        {
            foreach (DataRow row in ReadDataSource().Tables["ColumnType"].Rows)
            {
                // The stored value is converted before comparing, so an id read as text from the
                // XML still matches. The first matching row wins.
                if (Convert.ToInt32(row["ColumnTypeID"]).Equals(columnTypeID))
                {
                    ColumnTypeEntity columnType = new ColumnTypeEntity();
                    columnType.MinContentWidth = Convert.ToInt32(row["MinContentWidth"]);
                    return columnType;
                }
            }
            return null;
        }
    }
}
