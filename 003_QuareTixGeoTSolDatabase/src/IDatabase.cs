/*
 * Contract for reading and changing the company and product catalog: connection handling, reading
 * the version, finding products and companies by ID, name, class or group, and copying, updating
 * and deleting them. Every conversion step reads GetVersion through this interface to decide
 * whether it applies.
 */
using System;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Database
{
   public interface IDatabase
   {
      FbDatabaseVersion GetVersion();

      /// <summary>
      /// Both GetBaseProducts overloads take an optional companies filter that defaults to null;
      /// one selects by FbProductClass, the other by FbProductGroup.
      /// </summary>
      IEnumerable<FbProduct> GetBaseProducts(FbProductClass productClass, IEnumerable<Guid> companies = null);

      IEnumerable<FbProduct> GetBaseProducts(FbProductGroup productGroup, IEnumerable<Guid> companies = null);

      void AddAlternateCompanyName(Guid companyID, string alternateCompanyName);

      IEnumerable<FbCompany> GetCompaniesForProductGroup(FbProductGroup group);

      IEnumerable<FbCompany> GetCompaniesForProductClass(FbProductClass productClass);

      IEnumerable<FbProductClass> GetProductClasses(FbProductGroup group);

      IEnumerable<FbCompany> GetUserDefinedCompanies();

      bool CompanyExists(Guid id);

      bool CompanyExists(string name);

      /// <summary>
      /// Connect takes a datasource and a database string, while Disconnect and Reconnect take no
      /// arguments.
      /// </summary>
      void Connect(string datasource, string database);

      void Disconnect();

      void Reconnect();

      /// <summary>
      /// Takes the source product ID and a userDefined flag and returns an FbProduct.
      /// </summary>
      FbProduct CopyProduct(Guid sourceID, bool userDefined);

      void DeleteAllContent();

      void DeleteCompanyWithProducts(Guid companyID);

      void DeleteProduct(Guid id);

      void DeleteProducts(Guid companyId, FbProductClass productClass);

      IEnumerable<FbBodenart> GetBodenarten();

      FbBodenart GetBodenart(int id);

      IEnumerable<FbCompany> GetCompanies();

      FbCompany GetCompany(Guid id);

      FbCompany GetCompanyByName(string hersteller);

      Guid GetCompanyIdByAlternateName(string alternateName);

      string GetCompanyName(FbProduct p);

      DateTime GetDateOfNewestProduct();

      DateTime GetDateOfNewestProduct(string databasefile);

      /// <summary>
      /// T is restricted to FbProduct or a subclass.
      /// </summary>
      T GetProduct<T>(Guid id) where T : FbProduct;

      int GetProductCount(FbProductClass productClass);

      int GetProductCount(Guid companyID);

      Guid GetProductIdByNameAndCompanyName(string name, string hersteller);

      IEnumerable<FbProduct> GetProductsHeadPropertiesOnly(FbProductGroup productGroup, Guid companyId);

      IEnumerable<FbProduct> GetProductsHeadPropertiesOnly(FbProductClass productClass, Guid companyId);

      IEnumerable<FbProduct> GetProductsSince(DateTime sinceDate);

      void UpdateCompany(FbCompany company);

      /// <summary>
      /// Callers that omit updateDate pass false.
      /// </summary>
      void UpdateProduct(FbProduct product, bool updateDate = false);
   }
}
