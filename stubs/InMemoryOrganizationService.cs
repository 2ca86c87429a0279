// Stand-in for the Dynamics CRM organization server, a host that isn't rebuilt here: an in-memory
// organization behind the real Microsoft.Xrm.Sdk.IOrganizationService, for what the library calls
// (Create, Update, Execute of RetrieveMultipleRequest and PublishAllXmlRequest).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;

namespace Stubs
{
    public class InMemoryOrganizationService : IOrganizationService
    {
        readonly Dictionary<Guid, Entity> _records = new Dictionary<Guid, Entity>();
        readonly HashSet<Guid> _unpublished = new HashSet<Guid>();

        /// <summary>
        /// The published copy of each record, by id, as the last publish left it.
        /// </summary>
        public Dictionary<Guid, Entity> Published { get; } = new Dictionary<Guid, Entity>();

        public Guid Create(Entity entity)
        {
            Guid id = entity.Id == Guid.Empty ? Guid.NewGuid() : entity.Id;
            Entity record = Copy(entity, new Entity(entity.LogicalName), new ColumnSet(true));
            record.Id = id;
            record[entity.LogicalName + "id"] = id;
            _records[id] = record;
            return id;
        }

        public void Update(Entity entity)
        {
            object key;
            Guid id = entity.Id != Guid.Empty ? entity.Id
                : entity.Attributes.TryGetValue(entity.LogicalName + "id", out key) ? (Guid)key : Guid.Empty;
            Entity record;
            if (!_records.TryGetValue(id, out record) || record.LogicalName != entity.LogicalName)
            {
                string message = string.Format("{0} With Id = {1} Does Not Exist", entity.LogicalName, id);
                throw new FaultException<OrganizationServiceFault>(new OrganizationServiceFault { Message = message }, message);
            }

            foreach (var attribute in entity.Attributes)
                record[attribute.Key] = attribute.Value;
            _unpublished.Add(id);
        }

        public OrganizationResponse Execute(OrganizationRequest request)
        {
            var retrieve = request as RetrieveMultipleRequest;
            // Only a QueryExpression is answered here; any other query type, and any request but
            // these two, ends in NotImplementedException, whereas the real service handles them.
            if (retrieve != null && retrieve.Query is QueryExpression)
            {
                var response = new RetrieveMultipleResponse();
                response.Results["EntityCollection"] = Query((QueryExpression)retrieve.Query);
                return response;
            }

            if (request is PublishAllXmlRequest)
            {
                foreach (Guid id in _unpublished)
                    Published[id] = Copy(_records[id], new Entity(_records[id].LogicalName), new ColumnSet(true));
                _unpublished.Clear();
                return new PublishAllXmlResponse();
            }

            throw new NotImplementedException(request.RequestName);
        }

        EntityCollection Query(QueryExpression query)
        {
            var result = new EntityCollection { EntityName = query.EntityName };
            foreach (Entity record in _records.Values.Where(r => r.LogicalName == query.EntityName && Meets(r, query.Criteria)))
                result.Entities.Add(Copy(record, ProxyInstance(query.EntityName), query.ColumnSet));
            return result;
        }

        static bool Meets(Entity record, FilterExpression filter)
        {
            foreach (ConditionExpression condition in filter.Conditions)
            {
                if (condition.Operator != ConditionOperator.Equal)
                    throw new NotImplementedException(condition.Operator.ToString());
                object value;
                if (!record.Attributes.TryGetValue(condition.AttributeName, out value) || !Equals(value, condition.Values[0]))
                    return false;
            }

            // Every condition and every nested filter must hold, so a filter whose operator is Or
            // still behaves as And, unlike the real service; only the Equal operator is accepted.
            return filter.Filters.All(f => Meets(record, f));
        }

        static Entity Copy(Entity record, Entity target, ColumnSet columns)
        {
            target.Id = record.Id;
            foreach (var attribute in record.Attributes)
                if (columns.AllColumns || columns.Columns.Contains(attribute.Key))
                    target[attribute.Key] = attribute.Value;
            return target;
        }

        /// <summary>
        /// A new instance of the early-bound class that a loaded [ProxyTypesAssembly] declares for
        /// the logical name, as the real client returns with proxy types; else a plain Entity.
        /// </summary>
        static Entity ProxyInstance(string logicalName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!assembly.IsDefined(typeof(ProxyTypesAssemblyAttribute), false))
                    continue;
                foreach (Type type in assembly.GetTypes())
                {
                    var name = (EntityLogicalNameAttribute)Attribute.GetCustomAttribute(type, typeof(EntityLogicalNameAttribute));
                    if (name != null && name.LogicalName == logicalName)
                        return (Entity)Activator.CreateInstance(type);
                }
            }

            return new Entity(logicalName);
        }

        /// <summary>
        /// Retrieve, Delete, Associate, Disassociate and RetrieveMultiple only throw
        /// NotImplementedException in this stub, while the real service performs each of them.
        /// </summary>
        public Entity Retrieve(string entityName, Guid id, ColumnSet columnSet) { throw new NotImplementedException(); }
        public void Delete(string entityName, Guid id) { throw new NotImplementedException(); }
        public void Associate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities) { throw new NotImplementedException(); }
        public void Disassociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities) { throw new NotImplementedException(); }
        public EntityCollection RetrieveMultiple(QueryBase query) { throw new NotImplementedException(); }
    }
}
