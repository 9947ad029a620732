/*
 * Talks to a remote REST service for payroll setup data: departments, account groups, analysis
 * levels and analysis level entries, each with add, update, delete, paged get, get-all and replace
 * operations. The per-resource methods build a URL through Utils, acquire a token on _authContext
 * and hand off to the generic helpers. Those helpers serialize objects to JSON, send them through
 * _authContext with the shared Configuration, and deserialize responses with Newtonsoft.Json.
 * Failures follow Configuration.ThrowExceptionsInsteadOfUsingEvents: either an RPEException is
 * thrown, or a message is published on _eventAggregator and the method returns null, false or
 * whatever it had gathered. The replace helpers read the remote set, match it to the local set on
 * a numeric compare key, put changed items, delete unmatched remote ones when asked, and post
 * local items lacking a positive key.
 */
using Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Exceptions = RemoteEntryPayrollModule;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Keeps no per-call state. Configuration, _authContext and _eventAggregator must be set before
    /// any call, because the helpers dereference them with no null check, including inside their
    /// catch blocks.
    /// </summary>
    public class BaseAPI
    {
        /// <summary>
        /// Used by every request. It is passed to each _authContext call, its MaxPageSize ends
        /// paging in GenericGetAllAsync, and its ThrowExceptionsInsteadOfUsingEvents chooses
        /// between throwing and publishing on every failure path.
        /// </summary>
        public Configuration Configuration { get; set; }
        /// <summary>
        /// Sends the HTTP calls. AquireToken(false) is awaited by the public wrappers and by
        /// GenericDeleteAsync; the generic get, post and put helpers never call it, so their caller
        /// must do so first.
        /// </summary>
        protected AuthContext _authContext;
        /// <summary>
        /// Receives the error text in event mode. Publishing a failure here does not stop the
        /// calling method, which carries on with null, false or partial data.
        /// </summary>
        protected EventAggregator _eventAggregator { get; set; }
        protected System.Threading.CancellationTokenSource _ts { get; set; }

        #region Generic Methods
        /// <summary>
        /// Makes the single remote object at getService match masterObject. It copies the remote
        /// key onto the local object, then puts it if any compared property differs, or deletes the
        /// remote object when the compare keys do not match. Last, it posts masterObject if the
        /// remote object is missing, was deleted or has no positive key. Only the posted object is
        /// returned; after a put alone the result is null.
        /// </summary>
        public async Task<T> GenericReplaceSingularAsync<T>(T masterObject, string objectKey, string objectCompareKey, string[] ignoreParams, string getService, string updateService = null, string createService = null, string deleteService = null) where T : class
        {
            // The bare catch rethrows each exception unchanged, so errors from the get, put,
            // delete and post below reach the caller with their original stack.
            try 
            { 
                // Each service left null by the three checks below falls back to getService. A
                // resource whose single URL serves get, put, post and delete therefore needs only
                // the one argument.
                T addedObject = null;
                if (updateService == null)
                    updateService = getService;
                if (createService == null)
                    createService = getService;
                if (deleteService == null)
                    deleteService = getService;

                // In event mode a failed get publishes a message and yields null, which skips the
                // compare branch and leaves only the post decision below. In throw mode the
                // RPEException leaves the method before anything remote is changed.
                T existingObject = await GenericGetSingularAsync<T>(getService);
                if (existingObject != null)
                {
                    // PredicateMatchOnKey needs both compare values to parse as the same Int64. A
                    // masterObject whose compare value is 7 matches a remote 7 or "7". Non-numeric
                    // values never match, so they send the remote object to the delete branch.
                    if (masterObject != null && PredicateMatchOnKey<T>(objectCompareKey, masterObject, existingObject))
                    {
                        //LOCAL SIDE IS INSIDE REMOTE SIDE

                        //Match found, update
                        Utils.SetValueOnGeneric<T>(masterObject, objectKey, Utils.GetValueFromGeneric<T>(existingObject, objectKey));
                        // The remote key is copied onto masterObject before this compare, so the
                        // key itself cannot be the difference that triggers a put. Properties
                        // named in ignoreParams are also left out of the compare.
                        if (!Utils.PublicInstancePropertiesEqual<T>(existingObject, masterObject, ignoreParams))
                        {
                            // The put's result is discarded. GenericAddUpdateSingularAsync
                            // deserializes a body only for Post, so for a put it returns
                            // default(T) anyway.
                            await GenericAddUpdateSingularAsync<T>(masterObject, updateService, HttpMethod.Put);
                        }
                    }
                    else
                    {
                        //REMOTE SIDE IS INSIDE LOCAL SIDE

                        //No Match found, delete
                        await GenericDeleteAsync(deleteService, new List<string>() { Utils.GetValueFromGeneric<T>(existingObject, objectKey).ToString() });
                    }
                }
                // A post happens when the remote side was missing, had no positive key, or was
                // deleted above, and never after a successful match with a positive key.
                if (masterObject != null && (!PredicateMatchKeyNullOrZero<T>(objectKey, existingObject) || !PredicateMatchOnKey<T>(objectCompareKey, masterObject, existingObject)))
                {
                    //No Match found or local object is not synched, add
                    T addObj = await GenericAddUpdateSingularAsync<T>(masterObject, createService, HttpMethod.Post);
                    // The deserialized response is what gets returned; masterObject itself is not
                    // updated from the response, so values the response carries appear only on
                    // this returned object.
                    addedObject = addObj;
                }
                return addedObject;
            }
            catch { throw; }
        }

        /// <summary>
        /// Brings the remote list at getService in line with masterObjects. Remote items are
        /// matched to local ones by objectCompareKey. A matched local item takes the remote
        /// objectKey and is put if any compared property differs. Unmatched remote items are
        /// deleted by key when deleteItems is true. Local items still lacking a positive objectKey
        /// are posted. The return holds only the deserialized post responses, because puts
        /// contribute no bodies.
        /// </summary>
        public async Task<List<T>> GenericReplaceAsync<T>(List<T> masterObjects, string objectKey, string objectCompareKey, string[] ignoreParams, string getService, string updateService = null, string createService = null, string deleteService = null, bool deleteItems = true) where T : class
        {
            try
            {
                if (updateService == null)
                    updateService = getService;
                if (createService == null)
                    createService = getService;
                if (deleteService == null)
                    deleteService = getService;

                // GenericGetAllAsync appends the page number to this text, so a separator and
                // "page=" are added here. "svc" becomes "svc?page=" and then "svc?page=1". A URL
                // that already has a query, such as "svc?a=1", becomes "svc?a=1&page=1".
                List<T> existingObjects = await GenericGetAllAsync<T>(getService + (getService.Contains("?") ? "&" : "?" ) + "page=");
                List<T> updatedObjects = new List<T>();
                // GenericGetAllAsync returns an empty list rather than null when the first page
                // fails in event mode. The loop then runs over nothing, and only the post step can
                // act.
                if (existingObjects != null)
                {
                    // Puts and deletes are collected first and sent as two batches after the scan.
                    // This way every remote item is classified against the local list before any
                    // write request is sent.
                    List<T> objectsToUpdate = new List<T>();
                    List<string> objectsToDelete = new List<string>();
                    // When masterObjects is null, the null-conditional Count yields null and null
                    // > 0 is false. Every remote item then falls to the delete branch, so with
                    // deleteItems true a null local list removes all remote items.
                    foreach (T existingObject in existingObjects)
                    {
                        //LOCAL SIDE IS INSIDE REMOTE SIDE
                        if (masterObjects?.Count(ee => PredicateMatchOnKey<T>(objectCompareKey, ee, existingObject)) > 0)
                        {
                            //Match found, update
                            T obj = masterObjects.FirstOrDefault(ee => PredicateMatchOnKey<T>(objectCompareKey, ee, existingObject));
                            // Only the first local object with a matching compare key takes the
                            // remote key. A second local object with the same compare value keeps
                            // its own key and, if that key is not positive, is posted at the end
                            // as a new item. This copy is also what keeps a matched object out of
                            // the post step, provided the remote key is positive.
                            Utils.SetValueOnGeneric<T>(obj, objectKey, Utils.GetValueFromGeneric<T>(existingObject, objectKey));
                            // Properties listed in ignoreParams are left out of the compare; every
                            // caller in this class passes "SID".
                            if (!Utils.PublicInstancePropertiesEqual<T>(existingObject, obj, ignoreParams))
                            {
                                // The local object, now holding the remote key, is what gets put,
                                // so its serialized body carries that key.
                                objectsToUpdate.Add(obj);
                            }
                        }
                        //REMOTE SIDE IS INSIDE LOCAL SIDE
                        else
                        {
                            //No Match found, delete

                            if(deleteItems)
                                objectsToDelete.Add(Utils.GetValueFromGeneric<T>(existingObject, objectKey).ToString());
                        }
                    }
                    if (0 < objectsToUpdate.Count)
                    {
                        // A successful put batch returns an empty list, because
                        // GenericAddUpdateAsync keeps response bodies only for Post. After this
                        // step updatedObjects therefore holds no updated items.
                        List<T> updatedData = await GenericAddUpdateAsync<T>(objectsToUpdate, updateService, HttpMethod.Put);
                        updatedObjects = updatedData;
                    }
                    if (0 < objectsToDelete.Count && deleteItems)
                    {
                        // Deletes go out only after the put batch has finished, one request per
                        // collected key appended to deleteService.
                        await GenericDeleteAsync(deleteService, objectsToDelete);
                    }
                }
                // A local object is posted when its objectKey is missing, non-numeric, zero or
                // negative. That covers unmatched new items and matched ones whose remote key was
                // not positive. A local object that already has a positive key but matched nothing
                // remote is neither put nor posted.
                if (masterObjects?.Count(ee => !PredicateMatchKeyNullOrZero<T>(objectKey, ee)) > 0)
                {
                    //No Match found or local object is not synched, add
                    List<T> addedData = await GenericAddUpdateAsync<T>(masterObjects.Where(ee => !PredicateMatchKeyNullOrZero<T>(objectKey, ee)).ToList(), createService, HttpMethod.Post);
                    // Posted objects are appended after the put result, in the order of the post
                    // batch.
                    if(addedData != null)
                        updatedObjects.AddRange(addedData);
                }

                // After puts and deletes alone the result is an empty list, not null.
                return updatedObjects;
            }
            catch { throw; }
        }
    
        /// <summary>
        /// Sends one DELETE per id to service + id, so service must end with whatever separator the
        /// ids need: "items/" and "17" give "items/17". A token is acquired first, because callers
        /// such as DeleteDepartmentsAsync do not acquire one. All requests are started before the
        /// first is awaited, so they run concurrently.
        /// </summary>
        public async Task<bool> GenericDeleteAsync(string service, List<string> idsToDelete)
        {
            bool deleted = false;
            try
            {
                await _authContext.AquireToken(false);
                

                List<Task<HttpResponseMessage>> deleteTasks = new List<Task<HttpResponseMessage>>();
                foreach (string idToDelete in idsToDelete)
                    deleteTasks.Add(_authContext.DeleteAsync(service + idToDelete, this.Configuration));

                // Responses are awaited in id order. In throw mode the first failing response ends
                // the method with an RPEException, even if later deletes succeeded. In event mode
                // each failure is published and the loop continues.
                foreach (Task<HttpResponseMessage> deleteTask in deleteTasks)
                {
                    HttpResponseMessage response = await deleteTask;
                    if (!response.IsSuccessStatusCode)
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new Exceptions.RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }
                }
                // True only means no exception escaped. In event mode it is returned even when
                // some or all deletes failed, and an empty id list sends nothing and also returns
                // true.
                deleted = true;
            }
            catch { throw; }
            return deleted;
        }
        /// <summary>
        /// Deletes the single resource at service itself, appending no id. The token step, failure
        /// routing and return rule are the same as in the list overload.
        /// </summary>
        public async Task<bool> GenericDeleteAsync(string service)
        {
            bool deleted = false;
            try
            {
                await _authContext.AquireToken(false);


                List<Task<HttpResponseMessage>> deleteTasks = new List<Task<HttpResponseMessage>>();
                deleteTasks.Add(_authContext.DeleteAsync(service, this.Configuration));

                foreach (Task<HttpResponseMessage> deleteTask in deleteTasks)
                {
                    HttpResponseMessage response = await deleteTask;
                    if (!response.IsSuccessStatusCode)
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new Exceptions.RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }
                }
                // As in the list overload, event mode reaches this line and returns true even
                // after a failed delete.
                deleted = true;
            }
            catch { throw; }
            return deleted;
        }
        /// <summary>
        /// Reads every page by calling GenericGetAsync with pagedService + "1", "2" and so on, so
        /// pagedService must end where the page number goes. No token is acquired here. Paging
        /// stops when a page returns a count other than Configuration.MaxPageSize. With 50 per page
        /// and 112 items the pages hold 50, 50 and 12, taking three requests. With exactly 100
        /// items a third request is still made, and the loop ends once it returns fewer than 50
        /// items or fails.
        /// </summary>
        public async Task<List<T>> GenericGetAllAsync<T>(string pagedService )
        {
            List<T> allObjects = new List<T>();
            List<T> pagedObjects = null;
            int page = 1;
            do
            {
                pagedObjects = await GenericGetAsync<T>(pagedService + page.ToString());
                // A failed page, which GenericGetAsync returns as null in event mode, ends paging
                // but keeps the pages already read. The result can therefore be partial, but it is
                // never null.
                if (pagedObjects == null) break;
                allObjects.AddRange(pagedObjects);
                page++;
            }
            while (this.Configuration.MaxPageSize == pagedObjects.Count);
            return allObjects;
        }
        /// <summary>
        /// Sends one POST or PUT per object to the same service URL, with the object serialized as
        /// the JSON body; any other method sends nothing. All requests start before any is awaited.
        /// Only successful Post responses are deserialized and returned, in input order, so a Put
        /// batch yields an empty list. No token is acquired here; callers do that first.
        /// </summary>
        protected async Task<List<T>> GenericAddUpdateAsync<T>(List<T> objects, string service, HttpMethod method)
        {
            List<T> updatedObjects = null;
            try
            {
                List<Task<HttpResponseMessage>> tasks = new List<Task<HttpResponseMessage>>();
                foreach (T obj in objects)
                {
                    StringContent requestContent = new StringContent(JsonConvert.SerializeObject(obj));
                    // Replaces StringContent's default text/plain media type, so the body is sent
                    // as application/json.
                    requestContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    if (method == HttpMethod.Post)
                    {
                        tasks.Add(_authContext.PostAsync(service, requestContent, this.Configuration));
                    }
                    else if (method == HttpMethod.Put)
                    {
                        tasks.Add(_authContext.PutAsync(service, requestContent, this.Configuration));
                    }
                }
                // Created only after every request has started. Any exception before this point is
                // rethrown, so a value that is returned is never null.
                updatedObjects = new List<T>();
                foreach (Task<HttpResponseMessage> task in tasks)
                {
                    // In throw mode the first failed response, in input order, throws and the
                    // later responses are not read. In event mode a failure is published and its
                    // object is simply missing from the result, so result positions no longer line
                    // up with the input.
                    HttpResponseMessage response = await task;
                    if (response.IsSuccessStatusCode)
                    {
                        if (method == HttpMethod.Post)
                        {
                            T insertedObject = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                            updatedObjects.Add(insertedObject);
                        }
                    }
                    else
                    {
                        if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                        {
                            throw new Exceptions.RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                        else
                        {
                            _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                        }
                    }
                }
            }
            catch { throw; }
            return updatedObjects;
        }
        /// <summary>
        /// Single-object form of GenericAddUpdateAsync: one request, awaited at once. It returns
        /// the deserialized body for a successful Post, and default(T) for a Put or for any failure
        /// in event mode. Only Post and Put are handled, and both callers in this class pass one of
        /// them.
        /// </summary>
        protected async Task<T> GenericAddUpdateSingularAsync<T>(T obj, string service, HttpMethod method)
        {
            T updatedObject = default(T);
            try
            {
                HttpResponseMessage response = null;
                StringContent requestContent = new StringContent(JsonConvert.SerializeObject(obj));
                requestContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                if (method == HttpMethod.Post)
                {
                    response = await _authContext.PostAsync(service, requestContent, this.Configuration);
                }
                else if (method == HttpMethod.Put)
                {
                    response = await _authContext.PutAsync(service, requestContent, this.Configuration);
                }
                if (response.IsSuccessStatusCode)
                {
                    if (method == HttpMethod.Post)
                    {
                        updatedObject = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                    }
                }
                else
                {
                    if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        throw new Exceptions.RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                    else
                    {
                        _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }
            }
            catch { throw; }
            return updatedObject;
        }

        /// <summary>
        /// Fetches a JSON array from service and deserializes it as List&lt;T&gt;. Every failure is
        /// either thrown as RPEException or published, and after a published failure the method
        /// returns null. GenericGetAllAsync relies on that null to stop paging.
        /// </summary>
        protected async Task<List<T>> GenericGetAsync<T>(string service)
        {
            List<T> objects = null;
            try
            {
                HttpResponseMessage response = await _authContext.GetAsync(service, this.Configuration);
                if (response.IsSuccessStatusCode)
                {
                    // A successful response whose body is JSON null also deserializes to null,
                    // which callers cannot tell apart from a failure.
                    objects = JsonConvert.DeserializeObject<List<T>>(await response.Content.ReadAsStringAsync());
                }
                else
                {
                    if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        throw new Exceptions.RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                    else
                    {
                        _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }
            }
            catch (AdalException aex)
            {
                // Token errors from the ADAL library keep their ErrorCode in the message. Other
                // exceptions are tagged LogType.Critical below instead.
                if(this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch(Exceptions.RPEException arpex)
            {
                // RPEException is caught before the general catch so that the error thrown for a
                // non-success status passes on as is, instead of being wrapped again as a critical
                // unhandled exception.
                throw arpex;
            }
            catch(Exception ex)
            {
                // Anything else, such as a failure to parse the response body as JSON, is reported
                // as critical.
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return objects;
        }
        /// <summary>
        /// Same request and failure routing as GenericGetAsync, but for one JSON object. After any
        /// failure in event mode the result is default(T), which is null for the class types used
        /// here.
        /// </summary>
        protected async Task<T> GenericGetSingularAsync<T>(string service)
        {
            T obj = default(T);
            try
            {
                HttpResponseMessage response = await _authContext.GetAsync(service, this.Configuration);
                if (response.IsSuccessStatusCode)
                {
                    obj = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                }
                else
                {
                    if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    {
                        throw new Exceptions.RPEException(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                    else
                    {
                        _eventAggregator.PublishMessage(Utils.GenerateErrorMessageFromHttpErrorResponse(response.StatusCode, await response.Content.ReadAsStringAsync()));
                    }
                }
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }            
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return obj;
        }

        /// <summary>
        /// Compares the objectKey values of two objects numerically. Both values must be non-null
        /// and parse as Int64, and the numbers must be equal. So "0042" matches 42, 0 matches 0,
        /// and "abc" never matches, not even itself. The replace methods pass their compare key
        /// here, not their record key.
        /// </summary>
        protected static bool PredicateMatchOnKey<T>(string objectKey, T ee, T existingObject)
        {
            var value = Utils.GetValueFromGeneric<T>(ee, objectKey);
            var existingValue = Utils.GetValueFromGeneric<T>(existingObject, objectKey);
            if (value != null && existingValue != null)
            {
                if (Int64.TryParse(value.ToString(), out long primaryValue) && Int64.TryParse(existingValue?.ToString(), out long coreValue))
                    if (primaryValue == coreValue)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the objectKey value parses as an Int64 greater than zero; null,
        /// text, 0 and negative numbers all give false. The replace methods negate it to pick the
        /// objects to post.
        /// </summary>
        protected static bool PredicateMatchKeyNullOrZero<T>(string objectKey, T ee)
        {
            var value = Utils.GetValueFromGeneric<T>(ee, objectKey);
            if (value != null)
            {
                if (Int64.TryParse(value.ToString(), out long primaryValue))
                    if (primaryValue > 0)
                        return true;
                        
            }
            return false;
        }
        #endregion

        #region Departments
        /// <summary>
        /// Posts each department to the departments URL and returns the created ones as
        /// deserialized from the responses. The catch chain below is shared by every public wrapper
        /// in this class. Token errors and other exceptions become an RPEException in throw mode,
        /// or a published message in event mode, after which null is returned.
        /// </summary>
        public async Task<List<Department>> AddDepartmentsAsync(string pid, List<Department> departments)
        {
            List<Department> addedDepartments = null;
            try
            {
                // Acquired here because GenericAddUpdateAsync sends its requests without acquiring
                // a token itself.
                await _authContext.AquireToken(false);
                addedDepartments = await GenericAddUpdateAsync<Department>(departments, Utils.GetDepartmentsServiceURL(pid, false, false), HttpMethod.Post);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                // Already built from a status or exception by a helper, so it is passed on without
                // a second wrapping.
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return addedDepartments;
        }

        /// <summary>
        /// Puts each department. Because puts return no bodies, a success gives an empty list. A
        /// failed status in event mode also gives that list, while a caught exception in event mode
        /// gives null.
        /// </summary>
        public async Task<List<Department>> UpdateDepartmentsAsync(string pid, List<Department> departments)
        {
            List<Department> updatedDepartments = null;
            try
            {
                await _authContext.AquireToken(false);
                updatedDepartments = await GenericAddUpdateAsync<Department>(departments, Utils.GetDepartmentsServiceURL(pid, false, false), HttpMethod.Put);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return updatedDepartments;
        }

        /// <summary>
        /// No token is acquired here because GenericDeleteAsync acquires one. Each id in pdids is
        /// appended in turn to the departments URL.
        /// </summary>
        public async Task<bool> DeleteDepartmentsAsync(string pid, List<string> pdids)
        {
            bool deleted = false;
            try
            {
                deleted = await GenericDeleteAsync(Utils.GetDepartmentsServiceURL(pid, false, false), pdids);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            // False here means an exception was caught and published. Failed statuses alone in
            // event mode still give true.
            return deleted;
        }

        /// <summary>
        /// Fetches one page with a token. The page number is joined onto the URL text built with
        /// flags (true, true), so page 3 simply adds "3" at its end.
        /// </summary>
        public async Task<List<Department>> GetDepartmentsAsync(string pid, int page)
        {
            List<Department> departments = null;
            try
            {
                await _authContext.AquireToken(false);
                departments = await GenericGetAsync<Department>(Utils.GetDepartmentsServiceURL(pid, true, true) + page.ToString());
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return departments;
        }

        /// <summary>
        /// Reads every page through GenericGetAllAsync after acquiring a token. A failed page in
        /// event mode ends the reading and returns the pages gathered so far.
        /// </summary>
        public async Task<List<Department>> GetAllDepartmentsAsync(string pid)
        {
            List<Department> departments = null;
            try
            {
                await _authContext.AquireToken(false);
                departments = await GenericGetAllAsync<Department>(Utils.GetDepartmentsServiceURL(pid, true, true));
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return departments;
        }

        /// <summary>
        /// Same read as GetAllDepartmentsAsync but with no token step and no catch chain. It relies
        /// on a token acquired earlier, and any exception that GenericGetAllAsync lets through
        /// reaches the caller.
        /// </summary>
        public async Task<List<Department>> GetDepartmentsAsync(string pid)
        {
            return await GenericGetAllAsync<Department>(Utils.GetDepartmentsServiceURL(pid, true, true));
        }

        /// <summary>
        /// Syncs the remote departments with the given list, using PDID as record key and ProductID
        /// as compare key, and leaving SID out of the compare. The read goes to the service URL
        /// prefixed with the literal text "Users/{userid}/", while puts, posts and deletes use the
        /// plain URL. deleteItems is true, so remote departments whose ProductID matches nothing
        /// local are deleted.
        /// </summary>
        public async Task<List<Department>> ReplaceDepartmentsAsync(string pid, List<Department> departments)
        {
            List<Department> replacedDepartments = null;
            try
            {
                await _authContext.AquireToken(false);
                string service = Utils.GetDepartmentsServiceURL(pid, false, false);
                replacedDepartments = await GenericReplaceAsync<Department>(departments, "PDID", "ProductID", new string[] { "SID" }, "Users/{userid}/" + service, service, service, service, true);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return replacedDepartments;
        }
        #endregion

        #region Account Groups
        /// <summary>
        /// Account group methods follow the department flow, differing in the URL builder and, for
        /// replace, in the AGID record key.
        /// </summary>
        public async Task<List<AccountGroup>> AddAccountGroupsAsync(string pid, List<AccountGroup> accountGroups)
        {
            List<AccountGroup> addedAccountGroups = null;
            try
            {
                await _authContext.AquireToken(false);
                addedAccountGroups = await GenericAddUpdateAsync<AccountGroup>(accountGroups, Utils.GetAccountGroupsServiceURL(pid, false, false), HttpMethod.Post);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return addedAccountGroups;
        }

        /// <summary>
        /// Puts each account group; a success returns an empty list, since put responses are not
        /// deserialized.
        /// </summary>
        public async Task<List<AccountGroup>> UpdateAccountGroupsAsync(string pid, List<AccountGroup> accountGroups)
        {
            List<AccountGroup> updatedAccountGroups = null;
            try
            {
                await _authContext.AquireToken(false);
                updatedAccountGroups = await GenericAddUpdateAsync<AccountGroup>(accountGroups, Utils.GetAccountGroupsServiceURL(pid, false, false), HttpMethod.Put);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return updatedAccountGroups;
        }

        /// <summary>
        /// GenericDeleteAsync acquires the token and appends each agid to the account groups URL;
        /// true means no exception escaped.
        /// </summary>
        public async Task<bool> DeleteAccountGroupsAsync(string pid, List<string> agids)
        {
            bool deleted = false;
            try
            {
                deleted = await GenericDeleteAsync(Utils.GetAccountGroupsServiceURL(pid, false, false), agids);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return deleted;
        }

        /// <summary>
        /// One page of account groups, with the page number joined onto the URL text built with
        /// flags (true, true).
        /// </summary>
        public async Task<List<AccountGroup>> GetAccountGroupsAsync(string pid, int page)
        {
            List<AccountGroup> accountGroups = null;
            try
            {
                await _authContext.AquireToken(false);
                accountGroups = await GenericGetAsync<AccountGroup>(Utils.GetAccountGroupsServiceURL(pid, true, true) + page.ToString());
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return accountGroups;
        }

        /// <summary>
        /// All pages of account groups; the result is partial if a later page fails in event mode.
        /// </summary>
        public async Task<List<AccountGroup>> GetAllAccountGroupsAsync(string pid)
        {
            List<AccountGroup> accountGroups = null;
            try
            {
                await _authContext.AquireToken(false);
                accountGroups = await GenericGetAllAsync<AccountGroup>(Utils.GetAccountGroupsServiceURL(pid, true, true));
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return accountGroups;
        }

        /// <summary>
        /// Reads all pages without a token step or catch chain, relying on an earlier token.
        /// </summary>
        public async Task<List<AccountGroup>> GetAccountGroupsAsync(string pid)
        {
            return await GenericGetAllAsync<AccountGroup>(Utils.GetAccountGroupsServiceURL(pid, true, true));
        }

        /// <summary>
        /// Same as ReplaceDepartmentsAsync but keyed on AGID. The read uses the "Users/{userid}/"
        /// prefix, and unmatched remote account groups are deleted.
        /// </summary>
        public async Task<List<AccountGroup>> ReplaceAccountGroupsAsync(string pid, List<AccountGroup> accountGroups)
        {
            List<AccountGroup> replacedAccountGroups = null;
            try
            {
                await _authContext.AquireToken(false);
                string service = Utils.GetAccountGroupsServiceURL(pid, false, false);
                replacedAccountGroups = await GenericReplaceAsync<AccountGroup>(accountGroups, "AGID", "ProductID", new string[] { "SID" }, "Users/{userid}/" + service, service, service, service, true);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return replacedAccountGroups;
        }
        #endregion

        #region Analysis Levels
        /// <summary>
        /// Analysis level writes build their URL with flags (true, false), where departments and
        /// account groups use (false, false). Otherwise the flow matches AddDepartmentsAsync.
        /// </summary>
        public async Task<List<AnalysisLevel>> AddAnalysisLevelsAsync(string pid, List<AnalysisLevel> analysisLevels)
        {
            List<AnalysisLevel> addedAnalysisLevels = null;
            try
            {
                await _authContext.AquireToken(false);
                addedAnalysisLevels = await GenericAddUpdateAsync<AnalysisLevel>(analysisLevels, Utils.GetAnalyisLevelsServiceURL(pid, true, false), HttpMethod.Post);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return addedAnalysisLevels;
        }

        /// <summary>
        /// Puts each analysis level; a success returns an empty list rather than the updated
        /// levels.
        /// </summary>
        public async Task<List<AnalysisLevel>> UpdateAnalysisLevelsAsync(string pid, List<AnalysisLevel> analysisLevels)
        {
            List<AnalysisLevel> updatedAnalysisLevels = null;
            try
            {
                await _authContext.AquireToken(false);
                updatedAnalysisLevels = await GenericAddUpdateAsync<AnalysisLevel>(analysisLevels, Utils.GetAnalyisLevelsServiceURL(pid, true, false), HttpMethod.Put);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return updatedAnalysisLevels;
        }

        /// <summary>
        /// Deletes each alid under the analysis levels URL; the token is acquired inside
        /// GenericDeleteAsync.
        /// </summary>
        public async Task<bool> DeleteAnalysisLevelsAsync(string pid, List<string> alids)
        {
            bool deleted = false;
            try
            {
                deleted = await GenericDeleteAsync(Utils.GetAnalyisLevelsServiceURL(pid, true, false), alids);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return deleted;
        }

        /// <summary>
        /// One page of analysis levels; the page number is appended to the URL built with flags
        /// (true, true).
        /// </summary>
        public async Task<List<AnalysisLevel>> GetAnalysisLevelsAsync(string pid, int page)
        {
            List<AnalysisLevel> analysisLevels = null;
            try
            {
                await _authContext.AquireToken(false);
                analysisLevels = await GenericGetAsync<AnalysisLevel>(Utils.GetAnalyisLevelsServiceURL(pid, true, true) + page.ToString());
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return analysisLevels;
        }

        /// <summary>
        /// All pages of analysis levels. ReplaceAnalysisLevelsAndEntriesAsync and
        /// GetAnalysisLevelsAndEntriesAsync both read levels through this method.
        /// </summary>
        public async Task<List<AnalysisLevel>> GetAllAnalysisLevelsAsync(string pid)
        {
            List<AnalysisLevel> analysisLevels = null;
            try
            {
                await _authContext.AquireToken(false);
                analysisLevels = await GenericGetAllAsync<AnalysisLevel>(Utils.GetAnalyisLevelsServiceURL(pid, true, true));
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return analysisLevels;
        }

        /// <summary>
        /// Unlike the department and account group replace, the read uses the same URL as the
        /// writes, with no "Users/{userid}/" prefix. deleteItems is false, so remote levels with no
        /// local match are kept. The null service arguments fall back to that same URL inside
        /// GenericReplaceAsync.
        /// </summary>
        public async Task<List<AnalysisLevel>> ReplaceAnalysisLevelsAsync(string pid, List<AnalysisLevel> analysisLevels)
        {
            List<AnalysisLevel> replacedAnalysisLevels = null;
            try
            {
                await _authContext.AquireToken(false);
                string service = Utils.GetAnalyisLevelsServiceURL(pid, true, false);
                replacedAnalysisLevels = await GenericReplaceAsync<AnalysisLevel>(analysisLevels, "ALID", "ProductID", new string[] { "SID" }, service, null, null, null, false);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return replacedAnalysisLevels;
        }
        #endregion

        #region Analysis Level Entries
        /// <summary>
        /// Entries belong to one analysis level, so alid goes into the URL along with pid. The rest
        /// matches AddAnalysisLevelsAsync.
        /// </summary>
        public async Task<List<AnalysisLevelEntry>> AddAnalysisLevelEntriesAsync(string pid, string alid, List<AnalysisLevelEntry> analysisLevelEntries)
        {
            List<AnalysisLevelEntry> addedEntries = null;
            try
            {
                await _authContext.AquireToken(false);
                addedEntries = await GenericAddUpdateAsync<AnalysisLevelEntry>(analysisLevelEntries, Utils.GetAnalyisLevelEntriesServiceURL(pid, alid, true, false), HttpMethod.Post);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return addedEntries;
        }

        /// <summary>
        /// Puts each entry under the given level; a success returns an empty list.
        /// </summary>
        public async Task<List<AnalysisLevelEntry>> UpdateAnalysisLevelEntriesAsync(string pid, string alid, List<AnalysisLevelEntry> analysisLevelEntries)
        {
            List<AnalysisLevelEntry> updatedEntries = null;
            try
            {
                await _authContext.AquireToken(false);
                updatedEntries = await GenericAddUpdateAsync<AnalysisLevelEntry>(analysisLevelEntries, Utils.GetAnalyisLevelEntriesServiceURL(pid, alid, true, false), HttpMethod.Put);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return updatedEntries;
        }

        /// <summary>
        /// Deletes each aeid under the given level's entries URL; the token is acquired inside
        /// GenericDeleteAsync.
        /// </summary>
        public async Task<bool> DeleteAnalysisLevelEntriesAsync(string pid, string alid, List<string> aeids)
        {
            bool deleted = false;
            try
            {
                deleted = await GenericDeleteAsync(Utils.GetAnalyisLevelEntriesServiceURL(pid, alid, true, false), aeids);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return deleted;
        }

        /// <summary>
        /// One page of a level's entries, with the page number appended to the URL built with flags
        /// (true, true).
        /// </summary>
        public async Task<List<AnalysisLevelEntry>> GetAnalysisLevelEntriesAsync(string pid, string alid, int page)
        {
            List<AnalysisLevelEntry> entries = null;
            try
            {
                await _authContext.AquireToken(false);
                entries = await GenericGetAsync<AnalysisLevelEntry>(Utils.GetAnalyisLevelEntriesServiceURL(pid, alid, true, true) + page.ToString());
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return entries;
        }

        /// <summary>
        /// All pages of a level's entries, with a token and the usual catch chain.
        /// </summary>
        public async Task<List<AnalysisLevelEntry>> GetAllAnalysisLevelEntriesAsync(string pid, string alid)
        {
            List<AnalysisLevelEntry> entries = null;
            try
            {
                await _authContext.AquireToken(false);
                entries = await GenericGetAllAsync<AnalysisLevelEntry>(Utils.GetAnalyisLevelEntriesServiceURL(pid, alid, true, true));
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return entries;
        }

        /// <summary>
        /// Reads all of a level's entries with no token step or catch chain.
        /// GetAnalysisLevelsAndEntriesAsync calls this overload after its level read has acquired a
        /// token.
        /// </summary>
        public async Task<List<AnalysisLevelEntry>> GetAnalysisLevelEntriesAsync(string pid, string alid)
        {
            return await GenericGetAllAsync<AnalysisLevelEntry>(Utils.GetAnalyisLevelEntriesServiceURL(pid, alid, true, true));
        }

        /// <summary>
        /// Syncs a level's entries using AEID as record key and ProductID as compare key, ignoring
        /// SID. deleteItems is false, so remote entries missing from the local list are kept.
        /// </summary>
        public async Task<List<AnalysisLevelEntry>> ReplaceAnalysisLevelEntriesAsync(string pid, string alid, List<AnalysisLevelEntry> analysisLevelEntries)
        {
            List<AnalysisLevelEntry> replacedEntries = null;
            try
            {
                await _authContext.AquireToken(false);
                string service = Utils.GetAnalyisLevelEntriesServiceURL(pid, alid, true, false);
                replacedEntries = await GenericReplaceAsync<AnalysisLevelEntry>(analysisLevelEntries, "AEID", "ProductID", new string[] { "SID" }, service, null, null, null, false);
            }
            catch (AdalException aex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(aex, aex.ErrorCode));
                }
            }
            catch (Exceptions.RPEException arpex)
            {
                throw arpex;
            }
            catch (Exception ex)
            {
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                {
                    throw new Exceptions.RPEException(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
                else
                {
                    _eventAggregator.PublishMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Critical));
                }
            }
            return replacedEntries;
        }
        #endregion

        #region Analysis Levels And Entries
        /// <summary>
        /// Reads all levels, then fills each level's AnalysisLevelEntries from the remote entries
        /// under its ALID, one level at a time. The returned level objects are modified in place.
        /// </summary>
        public async Task<List<AnalysisLevel>> GetAnalysisLevelsAndEntriesAsync(string pid)
        {
            List<AnalysisLevel> analysisLevels = await GetAllAnalysisLevelsAsync(pid);
            if (analysisLevels != null && analysisLevels.Count != 0)
            {
                foreach (AnalysisLevel analysisLevel in analysisLevels)
                {
                    // In event mode a failed entries read leaves this level with an empty or
                    // partial list rather than null, because GenericGetAllAsync never returns
                    // null.
                    analysisLevel.AnalysisLevelEntries = await GetAnalysisLevelEntriesAsync(pid, analysisLevel.ALID.ToString());
                }
            }
            return analysisLevels;
        }

        /// <summary>
        /// Replaces the levels, then the entries of each level. Suppose the local levels have
        /// ProductID 5 with three entries and ProductID 9 with null entries, and the re-read gives
        /// them ALID 11 and 12. Then only one entries replace runs, under alid "11". A null or
        /// empty local list skips both replace steps but still returns the remote levels.
        /// </summary>
        public async Task<List<AnalysisLevel>> ReplaceAnalysisLevelsAndEntriesAsync(string pid, List<AnalysisLevel> analysisLevels)
        {
            if (analysisLevels != null && analysisLevels.Count != 0)
            {
                // The result is not used. The full remote list read next supplies each level's
                // ALID for the entry step, including levels that were just posted.
                await ReplaceAnalysisLevelsAsync(pid, analysisLevels);
            }
            List<AnalysisLevel> uploadedAnalysisLevels = await GetAllAnalysisLevelsAsync(pid);
            if (analysisLevels != null && analysisLevels.Count != 0 && uploadedAnalysisLevels != null && uploadedAnalysisLevels.Count != 0)
            {
                foreach (AnalysisLevel anLevel in uploadedAnalysisLevels)
                {
                    // Remote and local levels are paired by ProductID. If two local levels share a
                    // ProductID, only the first one's entries are used.
                    AnalysisLevel localLevel = analysisLevels.FirstOrDefault(x => x.ProductID == anLevel.ProductID);
                    // Levels with null entries or a non-positive ALID are skipped. An empty
                    // entries list is still sent to replace, but with deleteItems false there it
                    // changes nothing remote.
                    if (localLevel != null && localLevel.AnalysisLevelEntries != null && anLevel.ALID > 0)
                    {
                        await ReplaceAnalysisLevelEntriesAsync(pid, anLevel.ALID.ToString(), localLevel.AnalysisLevelEntries);
                    }
                }
            }
            // Returns the re-read remote levels, not the local input. This method does not reload
            // their entries after the entry replace.
            return uploadedAnalysisLevels;
        }
        #endregion
      
    }
}
