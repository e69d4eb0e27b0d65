namespace Solrovia.ResourceManagement
{
  using System;
  using System.Drawing;
  using System.Reflection;
  using System.Resources;
  using System.Threading;

  /// <summary>
  /// ResourceManager class providing static methods to get strings and into embedded resources of multiple
  /// data types and in multiple cultures.
  /// </summary>
  public static class ResourceManager
  {
    /// <summary>
    /// Field for singleton ResourceManager instance.
    /// </summary>
    private static System.Resources.ResourceManager resourceManager;

    /// <summary>
    /// Indicates whether this instance has been initialised.
    /// </summary>
    private static bool isInitialised;

    /// <summary>
    /// Initialises the resource manager for culture specific values.
    /// </summary>
    /// <remarks>Implicitly initialises the instance of <see cref="System.Resources.ResourceManager"></see>
    /// that contains the culture specific resources. The resource manager is
    /// created internally based on the assemblies base name and resources for the current culture.
    /// </remarks>
    private static void initialise()
    {
      // Initialisation is lazy and runs on every lookup. There is no lock, so two threads calling
      // at the same time may each create an instance, and the last one assigned is kept.
      try
      {
        // Check if not previously initialised
        if (!isInitialised)
        {
          // Create an instance based on the current executing assembly
          var assembly = typeof(ResourceManager).Assembly;
          // The base name must match the namespace and file name of the embedded resources. If it
          // does not, construction still succeeds, and each lookup fails later when the resource
          // set cannot be found.
          resourceManager = new System.Resources.ResourceManager("Solrovia.ResourceManagement.Properties.Resources", assembly);

          // No exceptions? mark initialised
          isInitialised = true;
        }
      }
      catch (Exception e)
      {
        // Failed - reset previously set variables
        resourceManager = null;

        // Throw the error
        string message = "An exception occurred while trying to create an instance of ResourceManager.";
        // isInitialised stays false after a failure, so the next lookup tries to create the
        // instance again.
        throw new ResourceManagementException(message, e);
      }
    }

    #region Image methods

    /// <summary>
    /// Gets the image that is associated with the current resource.
    /// </summary>
    /// <param name="key">Resource key name identifying a <see cref="System.Drawing.Image"></see> resource.</param>
    /// <returns>A <see cref="System.Drawing.Bitmap"></see>instance. null is returned if the resource is not a bitmap.
    /// </returns>
    /// <exception cref="ResourceManagementException">Error locating the resource.</exception>
    /// <see cref="System.Drawing.Image"></see>.
    public static Bitmap GetImage(string key)
    {
      // Get the resource object, and return as a bitmap if appropriate
      return GetObject(key) as Bitmap;
    }
    #endregion

    #region Object methods

    /// <summary>
    /// Gets the specified object that is associated with the current resource.
    /// </summary>
    /// <param name="key">Resource key value</param>
    /// <returns>A non-null object corresponding to the id string</returns>
    /// <exception cref="ResourceManagementException">Error locating the resource.</exception>
    public static object GetObject(string key)
    {
      string message = string.Empty;

      // Every failure in this block, including the ones thrown below, is rewrapped by the catch,
      // so callers see only the outer message and must look at the inner exception for the
      // specific cause.
      try
      {
        // Initialise
        initialise();

        // Do we had a valid resource manager instance?
        if (resourceManager != null)
        {
          // Valid key?
          if (!string.IsNullOrEmpty(key))
          {
            // Get the value
            object value = resourceManager.GetObject(key);

            // Validate the value
            if (value == null)
            {
              // The key is quoted in the message so that a missing entry can be traced back to its
              // caller.
              message = "The data value returned for key '" + key +
                        "' was null or empty - no resource value could be located.";
              // A null value covers both an absent key and an entry stored as null; the two cases
              // are not told apart.
              throw new ResourceManagementException(message);
            }

            // Return the resource value
            return value;
          }

          // Throw error
          message = "The resource key was null or empty - no resource value could be located.";
          throw new ResourceManagementException(message);
        }

        // Throw error
        message = "The resource manager was null - no resource value could be located.";
        // This is reached only when initialisation left the instance null without throwing.
        throw new ResourceManagementException(message);
      }
      catch (Exception e)
      {
        // Wrap the error and throw back to the calling layer
        message = "The resource '" + key + "' for culture '" + Thread.CurrentThread.CurrentUICulture.Name +
                  "' could not be located in the specified resource file.";
        // The culture named here is the current UI culture of the calling thread, which is the one
        // the lookup used, so the message shows which localisation was searched.
        throw new ResourceManagementException(message, e);
      }
    }
    #endregion

    #region String methods

    /// <summary>
    /// Gets a string from the current assemblies resources. If the string does not exist in the current resource
    /// localization, the base resource will be used.
    /// </summary>
    /// <param name="key">Unique identifier of the resource to retrieve.</param>
    /// <returns>String containing the specified resource string. If a resource cannot be located, a string
    /// containing the key is returned.
    /// </returns>
    public static string GetString(string key)
    {
      // Passing null for substitutions makes the overload below return the raw resource text with
      // no formatting, so literal braces stay as they are.
      return GetString(key, null);
    }

    /// <summary>
    /// Gets a string from the current assemblies resources. If the string does not exist in the current resource
    /// localization, the base resource will be used.
    /// </summary>
    /// <param name="key">Unique identifier of the resource to retrieve.</param>
    /// <param name="substitutions">Array of strings containing values to subsititute into the resources
    /// identified by the format patterns {i}, where i corresponds to array index values.</param>
    /// <returns>String containing the specified resource string. If a resource cannot be located, a string
    /// containing the key is returned.
    /// </returns>
    public static string GetString(string key, params string[] substitutions)
    {
      // This starts empty and ends up holding the key when the lookup fails, so the same variable
      // serves as the fallback return value.
      string
        message = string.Empty;

      // Any failure in this block is swallowed, including the exceptions thrown below and a
      // FormatException from a pattern that refers to a missing index. The caller then gets the
      // key itself, or null when the key was null, and never an exception.
      try
      {
        // Initialise
        initialise();

        // Do we had a valid resource manager instance?
        if (resourceManager != null)
        {
          // Valid key?
          if (!string.IsNullOrEmpty(key))
          {
            // Get the value
            string resource = resourceManager.GetString(key);

            // Validate the value
            if (resource == null)
            {
              message = "The data value returned for key '" + key +
                        "' was null or empty - no resource value could be located.";
              throw new ResourceManagementException(message);
            }

            // Any substitutions required?
            if (!string.IsNullOrEmpty(resource) && substitutions != null && substitutions.Length > 0)
            {
              // Apply any
              resource = string.Format(resource, substitutions);
            }

            // Return the resource value considereing any substitutions specified
            return resource;
          }

          // Throw error
          message = "The resource key was null or empty - no resource value could be located.";
          throw new ResourceManagementException(message);
        }

        // Throw error
        message = "The resource manager was null - no resource value could be located.";
        throw new ResourceManagementException(message);
      }
      catch (Exception)
      {
        // Do not throw back to calling layer - fall back to the key
        message = key;
      }

      // Return the error message
      return message;
    }

    #endregion
  }
}
