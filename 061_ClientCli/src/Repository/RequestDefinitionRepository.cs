using Client.Cli.Definitions;
using System;
using System.Collections.Generic;

namespace Client.Cli.Repository
{
    /// <summary>
    ///     Creates and stores the incoming request statements
    /// </summary>
    /// <remarks>
    ///     Used to generate lists of all the available request types
    /// </remarks>
    public class RequestDefinitionRepository : IRequestDefinitionRepository
    {
        #region Private Storage

        private Dictionary<string, RequestDefinition> definitionStore;

        #endregion

        #region Construction

        /// <summary>
        ///     extension for the definition repository holds list of request types
        /// </summary>
        public RequestDefinitionRepository()
        {
            definitionStore = new Dictionary<string, RequestDefinition>();
        }

        #endregion

        #region Public Methods

        public IReadOnlyCollection<RequestDefinition> Items
        {
            get { return definitionStore.Values; }
        }

        /// <summary>
        ///     Gets a specific program definition
        /// </summary>
        /// <param name="definitionName">Name of the definition to retrieve</param>
        /// <returns>A program definition</returns>
        public RequestDefinition this[string definitionName]
        {
            get
            {
                string key = definitionName.ToLower();

                if (definitionStore.ContainsKey(key))
                {
                    return definitionStore[key];
                }

                return null;
            }
        }

        /// <summary>
        ///     Add a new Request definition
        /// </summary>
        /// <param name="definition">The request details to add to the services</param>
        /// <exception cref="ArgumentNullException" />
        public void Add(RequestDefinition definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            string key = definition.GetType().Name.ToLower();

            if (!definitionStore.ContainsKey(key))
            {
                definitionStore.Add(key, definition);
            }
        }

        #endregion
    }
}
