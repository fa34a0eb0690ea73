(function () {
    var run = function () {
        //SOLRIRO-TOKEN//
    };
    if (document.readyState === 'complete' || document.readyState === 'interactive') {
        run();
    } else {
        document.addEventListener('DOMContentLoaded', run);
    }
})();
